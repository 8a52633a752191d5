/*
 * Maps an EasingFunctionType to a function of time. ProvideEasingFunction picks one of seven
 * private getters, and each getter builds a new lambda every time it is read.
 */
using System;
using Infragistics.Portable;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Class used to provide easing functions
	/// </summary>
	internal class EasingFunctionManager
	{
		#region Fields
		/// <summary>
		/// Constant which defines number of bounces to be done
		/// </summary>
		private const int NUMBER_OF_BOUNCES = 3;
		#endregion

		#region Methods
		/// <summary>
		/// Provides easing function based on provided type
		/// </summary>
		/// <param name="easingFunctionType"></param>
		/// <returns></returns>
		public static EasingFunctionHandler ProvideEasingFunction(EasingFunctionType easingFunctionType)
		{
			switch (easingFunctionType)
			{
				case EasingFunctionType.QuadricEase:
					return EasingFunctionManager.QuadricEase;
				case EasingFunctionType.CubicEase:
					return EasingFunctionManager.CubicEase;
				case EasingFunctionType.QuarticEase:
					return EasingFunctionManager.QuarticEase;
				case EasingFunctionType.QuinticEase:
					return EasingFunctionManager.QuinticEase;
				case EasingFunctionType.SineEase:
					return EasingFunctionManager.SineEase;
				case EasingFunctionType.BounceEase:
					return EasingFunctionManager.BounceEase;
				case EasingFunctionType.CircleEase:
					return EasingFunctionManager.CircleEase;
				// Types with no case here get null, and invoking that result would throw.
				default:
					return null;
			}
		}
		#endregion

		#region Properties
		private static EasingFunctionHandler QuadricEase
		{
			get
			{
				// Powers 2 to 5 all map 0 to 0 and 1 to 1, and higher powers stay low for longer:
				// at time 0.5 this gives 0.25 and QuinticEase gives 0.03125.
				return (time) => { return Math.Pow(time, 2); };
			}
		}

		private static EasingFunctionHandler CubicEase
		{
			get
			{
				return (time) => { return Math.Pow(time, 3); };
			}
		}

		private static EasingFunctionHandler QuarticEase
		{
			get
			{
				return (time) => { return Math.Pow(time, 4); };
			}
		}

		private static EasingFunctionHandler QuinticEase
		{
			get
			{
				return (time) => { return Math.Pow(time, 5); };
			}
		}

		private static EasingFunctionHandler SineEase
		{
			get
			{
				// The argument is 1.5·time·π, so the value reaches 1 at time 1/3, falls to 0 at
				// 2/3 and returns to 1 at time 1.
				return (time) => { return Math.Abs(Math.Sin((time + time / 2) * Math.PI)); };
			}
		}

		private static EasingFunctionHandler BounceEase
		{
			get
			{
				// With three bounces the argument is 2.5·time·π, so the value is zero at 0, 0.4
				// and 0.8. The peaks are scaled by time, so the last peak reaches 1 at time 1.
				return (time) => { return Math.Abs(Math.Sin(time * (NUMBER_OF_BOUNCES - 0.5) * Math.PI)) * time; };
			}
		}

		private static EasingFunctionHandler CircleEase
		{
			get
			{
				// For time beyond -1..1, Math.Sqrt gets a negative number and returns NaN.
				return (time) => { return 1 - Math.Sqrt(1 - Math.Pow(time, 2)); };
			}
		}
		#endregion
	}
}
