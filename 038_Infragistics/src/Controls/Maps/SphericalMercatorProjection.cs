/*
 * Converts between longitude or latitude values and pixel positions for a geographic map under a
 * spherical Mercator projection. The horizontal scaler maps longitude linearly over the axis
 * range. The vertical scaler clamps latitude to fixed bounds, projects it, and places it by its
 * distance below the projected maximum. Each scaler has two paths. With a non-empty effective
 * viewport, values go into that viewport through a fixed unit rectangle and are then adjusted for
 * the zoom window. Otherwise they map straight through the window and viewport. The vertical
 * scaler caches its projected maximum and range whenever the actual axis bounds change.
 */
using System;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Runtime;
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
	#region SphericalMercatorHorizontalScaler
	[WidgetModule("GeographicMap")]
	internal class SphericalMercatorHorizontalScaler : HorizontalLinearScaler
	{
		#region Constructors
		public SphericalMercatorHorizontalScaler()
		{
			// Covers the normalized range 0 to 1; the effective-viewport path maps through it, and
			// since no code here reassigns it, that mapping leaves normalized values unchanged.
			this._unitRect = new Rect(0, 0, 1, 1);
		}
		#endregion

		#region Methods
		#region Public
		#region GetUnscaledValue
		public override double GetUnscaledValue(double scaledValue, ScalerParams p)
		{
			// With an effective viewport, the zoom is undone first: multiplying by the window
			// width and adding the window's left offset in viewport pixels gives a position in the
			// full map, which then maps back through the unit rect. Example: range -180 to 180,
			// effective viewport 0..800, window left 0.25 and width 0.5, viewport width 800. Pixel
			// 400 gives 400*0.5+200 = 400, which normalizes to 0.5, longitude 0.
			if (!p.EffectiveViewportRect.IsEmpty)
			{
				double finalScaledValue = scaledValue * p.WindowRect.Width + p.WindowRect.Left * p.ViewportRect.Width;
				return this.GetUnscaledValue(finalScaledValue, _unitRect, p.EffectiveViewportRect, p.IsInverted);
			}

			return GetUnscaledValue(scaledValue, p.WindowRect, p.ViewportRect, p.IsInverted);
		}
		#endregion

		#region GetScaledValue
		public override double GetScaledValue(double unscaledValue, ScalerParams p)
		{
			if (!p.EffectiveViewportRect.IsEmpty)
			{
				// The reverse of the path above: longitude 0 maps to 400 in the full 800-pixel
				// map, then (400 - 0.25*800) / 0.5 = 400 in the zoomed view.
				return (this.GetScaledValue(unscaledValue, _unitRect, p.EffectiveViewportRect, p.IsInverted) - p.WindowRect.Left * p.ViewportRect.Width) / p.WindowRect.Width;
			}

			return this.GetScaledValue(unscaledValue, p.WindowRect, p.ViewportRect, p.IsInverted);
		}
		#endregion

		#region GetScaledValueList

		/// <summary>
		/// Lets GetScaledValueList index a plain array directly; any other list gives null, and the
		/// loop falls back to the IList indexer.
		/// </summary>
		private double[] AsArray(IList<double> values_)
		{
			if (values_ is double[])
				return (double[])values_;
			return null;
		}

		/// <summary>
		/// Overwrites the values in place with their pixel positions, using the same formulas as
		/// GetScaledValue but reading every rectangle field into locals once, before the loop.
		/// </summary>
		public override void GetScaledValueList(IList<double> unscaledValues, int startIndex, int count, ScalerParams p)
		{
			Rect windowRect = p.WindowRect;
			double value;
			Rect viewportRect = p.ViewportRect;
			Rect effectiveViewportRect = p.EffectiveViewportRect;
			bool isInverted = p.IsInverted;
			bool isEffectiveViewportRect = !effectiveViewportRect.IsEmpty;
			double actualRange = this.ActualRange;
			double cachedActualMinimumValue2 = this.CachedActualMinimumValue;
			double left = effectiveViewportRect.Left;
			double width = effectiveViewportRect.Width;
			double windowRectLeft = windowRect.Left;
			double windowRectWidth = windowRect.Width;
			double viewportRectLeft = viewportRect.Left;
			double viewportRectWidth = viewportRect.Width;
			double unitRectLeft = this._unitRect.Left;
			double unitRectWidth = this._unitRect.Width;
			double[] valuesAsArray = this.AsArray(unscaledValues);
			bool valuesAsArrayIsSet = false;
			if (valuesAsArray != null)
			{
				valuesAsArrayIsSet = true;
			}
			for (int i = startIndex; i < count; i++)
			{
				if (valuesAsArrayIsSet)
					value = valuesAsArray[i];
				else
					value = unscaledValues[i];
				if (isEffectiveViewportRect)
				{
					// Normalizes against the cached axis minimum and range; inversion flips the
					// 0..1 position before it is mapped into pixels.
					double unscaledValue = (value - cachedActualMinimumValue2) / actualRange;
					if (isInverted)
					{
						unscaledValue = 1 - unscaledValue;
					}
					value = left + width * (unscaledValue - unitRectLeft) / unitRectWidth;
					double finalScaledValue = (value - windowRectLeft * viewportRectWidth) / windowRectWidth;
					if (valuesAsArrayIsSet)
						valuesAsArray[i] = finalScaledValue;
					else
						unscaledValues[i] = finalScaledValue;
				}
				else
				{
					double unscaledValue = (value - cachedActualMinimumValue2) / actualRange;
					if (isInverted)
					{
						unscaledValue = 1 - unscaledValue;
					}
					value = viewportRectLeft + viewportRectWidth * (unscaledValue - windowRectLeft) / windowRectWidth;
					if (valuesAsArrayIsSet)
						valuesAsArray[i] = value;
					else
						unscaledValues[i] = value;
				}
			}
		}
		#endregion

		#region CalculateRange
		/// <summary>
		/// Ignores the data minimum and maximum passed in and takes the axis's own MinimumValue and
		/// MaximumValue as the actual range.
		/// </summary>
		public override void CalculateRange(NumericAxisBase target, double minimumValue, double maximumValue, out double actualMinimumValue, out double actualMaximumValue)
		{
			actualMinimumValue = target.MinimumValue;
			actualMaximumValue = target.MaximumValue;
		}
		#endregion
		#endregion
		#region Private
		#region GetUnscaledValue
		[TSClientName("getMercatorUnscaledValue")]
		private double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect, bool isInverted)
		{
			// Inverts GetScaledValue: the pixel offset within the viewport becomes a fraction of
			// the window, inversion flips it, and the fraction scales back into the axis range.
			// Example: window (0,0,1,1), viewport 0..800 and range -180..180 turn pixel 200 into
			// fraction 0.25, longitude -90.
			double unscaledValue = windowRect.Left + windowRect.Width * (scaledValue - viewportRect.Left) / viewportRect.Width;
			if (isInverted)
			{
				unscaledValue = 1 - unscaledValue;
			}
			return this.CachedActualMinimumValue + unscaledValue * this.ActualRange;
		}
		#endregion

		#region GetScaledValue
		[TSClientName("getMercatorScaledValue1")]
		private double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect, bool isInverted)
		{
			// Example with window (0,0,1,1), viewport left 0, width 800 and range -180..180:
			// longitude 90 normalizes to 0.75 and lands at pixel 600.
			double scaledValue = (unscaledValue - this.CachedActualMinimumValue) / this.ActualRange;
			if (isInverted)
			{
				scaledValue = 1 - scaledValue;
			}

			return viewportRect.Left + viewportRect.Width * (scaledValue - windowRect.Left) / windowRect.Width;
		}

		[TSClientName("getMercatorScaledValue2")]
		private double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect, Rect effectiveViewportRect, bool isInverted)
		{
			double scaledValue = (unscaledValue - this.CachedActualMinimumValue) / this.ActualRange;
			if (isInverted)
			{
				scaledValue = 1 - scaledValue;
			}

			return viewportRect.Left + viewportRect.Width * (scaledValue - windowRect.Left) / windowRect.Width;
		}

		#endregion
		#endregion
		#endregion

		#region Fields
		private Rect _unitRect; 
		#endregion
	}
	#endregion

	#region SphericalMercatorVerticalScaler
	[WidgetModule("GeographicMap")]
	internal class SphericalMercatorVerticalScaler : VerticalLinearScaler
	{
		#region Constructors
		public SphericalMercatorVerticalScaler()
		{
			this._unitRect = new Rect(0, 0, 1, 1);
		}
		#endregion

		#region Constants
		/// <summary>
		/// Degrees-to-radians factor applied before taking the sine of a latitude.
		/// </summary>
		private const double DegreeAsRadian = Math.PI / 180d;
		/// <summary>
		/// Latitude bounds applied before every projection and by CalculateRange; exposed through
		/// MaximumValue and MinimumValue.
		/// </summary>
		private static double _maximumValue = 85.05112878;
		private static double _minimumValue = -85.05112878;


		#endregion

		#region Methods

		#region Public

		#region GetUnscaledValue
		public override double GetUnscaledValue(double scaledValue, ScalerParams p)
		{
			if (!p.EffectiveViewportRect.IsEmpty)
			{
				// Undoes the zoom window vertically before mapping back through the unit rect,
				// mirroring the horizontal scaler.
				double finalScaledValue = scaledValue * p.WindowRect.Height + p.WindowRect.Top * p.ViewportRect.Height;

				return this.GetUnscaledValue(finalScaledValue, _unitRect, p.EffectiveViewportRect, p.IsInverted);
			}
			return GetUnscaledValue(scaledValue, p.WindowRect, p.ViewportRect, p.IsInverted);
		}
		#endregion

		#region GetScaledValue
		public override double GetScaledValue(double unscaledValue, ScalerParams p)
		{
			if (!p.EffectiveViewportRect.IsEmpty)
			{
				return (this.GetScaledValue(unscaledValue, _unitRect, p.EffectiveViewportRect, p.IsInverted) - p.WindowRect.Top * p.ViewportRect.Height) / p.WindowRect.Height;
			}
			return GetScaledValue(unscaledValue, p.WindowRect, p.ViewportRect, p.IsInverted);
		}
		#endregion

		#region GetScaledValueList

		private double[] AsArray(IList<double> values_)
		{
			if (values_ is double[])
				return (double[])values_;
			return null;
		}

		/// <summary>
		/// Writes projected pixel positions over the input values in place; the sine and logarithm
		/// below are the Mercator formula of GetProjectedValue, written inline in the loop.
		/// </summary>
		public override void GetScaledValueList(IList<double> unscaledValues, int startIndex, int count, ScalerParams p)
		{
			Rect windowRect = p.WindowRect;
			double value;
			Rect viewportRect = p.ViewportRect;
			Rect effectiveViewportRect = p.EffectiveViewportRect;
			bool isInverted = p.IsInverted;
			bool isEffectiveViewportRect = !effectiveViewportRect.IsEmpty;
			double actualRange = this.ActualRange;
			double cachedActualMinimumValue2 = this.CachedActualMinimumValue;
			double effectiveViewportRectTop = effectiveViewportRect.Top;
			double effectiveViewportRectHeight = effectiveViewportRect.Height;
			double windowRectTop = windowRect.Top;
			double windowRectHeight = windowRect.Height;
			double viewportRectTop = viewportRect.Top;
			double viewportRectHeight = viewportRect.Height;
			double unitRectTop = this._unitRect.Top;
			double unitRectHeight = this._unitRect.Height;
			double[] valuesAsArray = this.AsArray(unscaledValues);
			double degreeAsRadian = SphericalMercatorVerticalScaler.DegreeAsRadian;
			double num22;
			double num20;
			double num21;
			bool valuesAsArrayIsSet = false;
			if (valuesAsArray != null)
			{
				valuesAsArrayIsSet = true;
			}
			for (int i = startIndex; i < count; i++)
			{
				if (valuesAsArrayIsSet)
					value = valuesAsArray[i];
				else
					value = unscaledValues[i];
				if (isEffectiveViewportRect)
				{
					// Clamping keeps the sine away from 1 and -1, where the logarithm's argument
					// would become infinite or zero.
					if (value < _minimumValue)
					{
						value = _minimumValue;
					}
					else if (value > _maximumValue)
					{
						value = _maximumValue;
					}
					num22 = Math.Sin(value * degreeAsRadian);
					num20 = 0.5 * Math.Log((1.0 + num22) / (1.0 - num22));
					// maxProjected can be accessed directly, because the scaler must be attached to an axis
					num21 = (this._projectedMaximum - num20) * effectiveViewportRectHeight / this._projectedRange;
					// Shifts the distance below the projected maximum by the viewport top.
					// Example: with actual bounds symmetric about 0, latitude 0 projects to 0,
					// which is half the projected range below the maximum, so it sits at half the
					// height.
					num21 = effectiveViewportRectTop + num21;
					// The unit rect terms leave the value unchanged; subtracting the window's top
					// offset in viewport pixels and dividing by the window height then applies the
					// zoom.
					num21 = ((num21 - unitRectTop * effectiveViewportRectHeight) / unitRectHeight - windowRectTop * viewportRectHeight) / windowRectHeight;

					if (valuesAsArrayIsSet)
						valuesAsArray[i] = num21;
					else
						unscaledValues[i] = num21;

				}
				else
				{
					if (value < _minimumValue)
					{
						value = _minimumValue;
					}
					else if (value > _maximumValue)
					{
						value = _maximumValue;
					}
					num22 = Math.Sin(value * degreeAsRadian);
					num20 = 0.5 * Math.Log((1.0 + num22) / (1.0 - num22));
					// maxProjected can be accessed directly, because the scaler must be attached to an axis
					num21 = (this._projectedMaximum - num20) * viewportRectHeight / this._projectedRange;
					num21 = viewportRectTop + num21;
					// Only the window adjustment is needed here, because the position was computed
					// directly in viewport pixels.
					num21 = (num21 - windowRectTop * viewportRectHeight) / windowRectHeight;


					if (valuesAsArrayIsSet)
						valuesAsArray[i] = num21;
					else
						unscaledValues[i] = num21;

				}
			}
		}
		#endregion
		#region CalculateRange
		public override void CalculateRange(NumericAxisBase target, double minimumValue, double maximumValue, out double actualMinimumValue, out double actualMaximumValue)
		{
			// Both ends of the axis range are clamped to the latitude bounds, whatever values the
			// axis was given.
			actualMinimumValue = this.Clamp(target.MinimumValue);
			actualMaximumValue = this.Clamp(target.MaximumValue);
		} 
		#endregion

		#endregion

		#region Internal
		#region OnPropertyChanged - specific to this model
		protected override void OnPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			base.OnPropertyChanged(propertyName, oldValue, newValue);
			// Refreshes the cached projected maximum and range whenever the actual bounds change;
			// every conversion in this class subtracts from or divides by these cached values.
			if (propertyName == "ActualMinimumValue" || propertyName == "ActualMaximumValue")
			{
				this._projectedMaximum = SphericalMercatorVerticalScaler.GetProjectedValue(this.CachedActualMaximumValue);
				this._projectedRange = SphericalMercatorVerticalScaler.GetProjectedValue(this.CachedActualMaximumValue) - SphericalMercatorVerticalScaler.GetProjectedValue(this.CachedActualMinimumValue);
			}
		}
		#endregion
		#endregion
		#region Private

		#region Properties
		public static double MaximumValue
		{
			get
			{
				return SphericalMercatorVerticalScaler._maximumValue;
			}
		}

		public static double MinimumValue
		{
			get
			{
				return SphericalMercatorVerticalScaler._minimumValue;
			}
		} 
		#endregion

		#region GetUnscaledValue
		[TSClientName("getMercatorUnscaledValue")]
		private double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect, bool isInverted)
		{
			// Turns the pixel into an offset from the top adjusted by the window, converts that
			// offset into projected units through the cached range, subtracts it from the
			// projected maximum and unprojects the result back to a latitude.
			double unscaledValue = (scaledValue - viewportRect.Top) * windowRect.Width + windowRect.Top * viewportRect.Height;
			unscaledValue = SphericalMercatorVerticalScaler.GetProjectedValue(this.CachedActualMaximumValue) - unscaledValue / (viewportRect.Height / this._projectedRange);
			return SphericalMercatorVerticalScaler.GetUnprojectedValue(unscaledValue);
		}
		#endregion

		#region GetScaledValue
		[TSClientName("getMercatorScaledValue1")]
		private double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect, bool isInverted)
		{
			return (viewportRect.Top + this.GetScaledValue(unscaledValue, viewportRect.Height) - windowRect.Top * viewportRect.Height) / windowRect.Width;
		}

		[TSClientName("getMercatorScaledValue2")]
		private double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect, Rect effectiveViewportRect, bool isInverted)
		{
			return (this.GetScaledValue(unscaledValue, effectiveViewportRect.Height) - windowRect.Top * viewportRect.Height) / windowRect.Width;
		}

		[TSClientName("getMercatorScaledValue3")]
		private double GetScaledValue(double unscaledValue, double viewportHeight)
		{
			// Clamps to the bounds with a nested conditional; values equal to a bound take that
			// bound.
			unscaledValue = unscaledValue > SphericalMercatorVerticalScaler._minimumValue ? unscaledValue < SphericalMercatorVerticalScaler._maximumValue ? unscaledValue : SphericalMercatorVerticalScaler._maximumValue : SphericalMercatorVerticalScaler._minimumValue;
			double projectedValue = SphericalMercatorVerticalScaler.GetProjectedValue(unscaledValue);
			// Higher latitudes project to larger values and so end up nearer the top, at smaller
			// pixel positions.
			return (this._projectedMaximum - projectedValue) * viewportHeight / this._projectedRange;
		}

		

		#endregion

		#region Misc
		/// <summary>
		/// Mercator projection of a latitude in degrees: half the natural log of (1 + sin) / (1 -
		/// sin). Latitude 0 gives 0; latitude 30 has sine 0.5 and gives 0.5 * ln 3, about 0.549.
		/// </summary>
		public static double GetProjectedValue(double value)
		{
			double num = Math.Sin(value * SphericalMercatorVerticalScaler.DegreeAsRadian);
			return 0.5 * Math.Log((1.0 + num) / (1.0 - num));
		}

		/// <summary>
		/// Inverse of GetProjectedValue: exp(2y) restores (1 + sin) / (1 - sin), and (v - 1) / (v +
		/// 1) recovers the sine. Example: 0.549 gives v = 3, sine 0.5, latitude 30.
		/// </summary>
		public static double GetUnprojectedValue(double value)
		{
			value = Math.Exp(2.0 * value);
			return Math.Asin((value - 1.0) / (value + 1.0)) / SphericalMercatorVerticalScaler.DegreeAsRadian;
		}

		/// <summary>
		/// Called only by CalculateRange; the conversion methods clamp inline.
		/// </summary>
		private double Clamp(double value)
		{
			if (value < SphericalMercatorVerticalScaler._minimumValue)
			{
				return SphericalMercatorVerticalScaler._minimumValue;
			}
			if (value > SphericalMercatorVerticalScaler._maximumValue)
			{
				return SphericalMercatorVerticalScaler._maximumValue;
			}
			return value;
		}
		#endregion
		#endregion
		#endregion

		#region Fields
		private Rect _unitRect;
		/// <summary>
		/// Projection of the cached actual maximum latitude, set in OnPropertyChanged; vertical
		/// positions are measured downward from it.
		/// </summary>
		private double _projectedMaximum;
		/// <summary>
		/// Projected maximum minus projected minimum; dividing by it turns projected distances into
		/// a share of the viewport height.
		/// </summary>
		private double _projectedRange;						
		#endregion
	}
	#endregion
}
