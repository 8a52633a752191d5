// Stand-in for the suite's portable platform (Infragistics.Portable): an animator that moves
// TransitionProgress from one value to another over IntervalMilliseconds, through an optional
// easing function, ticking on the UI thread's timer (so a message loop, or DoEvents, drives it).
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Infragistics.Portable
{
	public class DoubleAnimator : INotifyPropertyChanged
	{
		private readonly double _from;
		private readonly double _to;
		private readonly Stopwatch _clock = new Stopwatch();
		private System.Windows.Forms.Timer _timer;
		private double _transitionProgress;
		private bool _active;
		private long _lastTickMilliseconds = -1;

		public DoubleAnimator(double from, double to, int intervalMilliseconds)
		{
			_from = from;
			_to = to;
			_transitionProgress = from;
			this.IntervalMilliseconds = intervalMilliseconds;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public int IntervalMilliseconds { get; set; }

		public EasingFunctionHandler EasingFunction { get; set; }

		public double TransitionProgress
		{
			get { return _transitionProgress; }
			private set
			{
				_transitionProgress = value;
				PropertyChangedEventHandler handler = this.PropertyChanged;
				if (handler != null)
				{
					handler(this, new PropertyChangedEventArgs("TransitionProgress"));
				}
			}
		}

		public bool AnimationActive()
		{
			return _active;
		}

		/// <summary>
		/// True while a tick is due that has not been taken yet.
		/// </summary>
		public bool NeedsFlush
		{
			get { return _active && _clock.ElapsedMilliseconds != _lastTickMilliseconds; }
		}

		/// <summary>
		/// Restarts the animation from its start value.
		/// </summary>
		public void Start()
		{
			_active = true;
			_lastTickMilliseconds = -1;
			_transitionProgress = _from;
			_clock.Reset();
			_clock.Start();
			if (_timer == null)
			{
				_timer = new System.Windows.Forms.Timer { Interval = 15 };
				_timer.Tick += (s, e) => this.Tick();
			}
			_timer.Start();
		}

		public void Stop()
		{
			_active = false;
			_clock.Stop();
			if (_timer != null)
			{
				_timer.Stop();
			}
		}

		/// <summary>
		/// Takes the due tick now.
		/// </summary>
		public void Flush()
		{
			if (_active)
			{
				this.Tick();
			}
		}

		private void Tick()
		{
			if (!_active)
			{
				return;
			}
			_lastTickMilliseconds = _clock.ElapsedMilliseconds;
			double t = this.IntervalMilliseconds <= 0 ? 1.0 : Math.Min(1.0, _lastTickMilliseconds / (double)this.IntervalMilliseconds);
			double eased = t;
			if (this.EasingFunction != null && t < 1.0)
			{
				eased = this.EasingFunction(t);
				if (double.IsNaN(eased)) eased = t;
				eased = Math.Max(0, Math.Min(1, eased));
			}
			if (t >= 1.0)
			{
				this.TransitionProgress = _to;
				this.Stop();
				return;
			}
			this.TransitionProgress = _from + (_to - _from) * eased;
		}
	}
}
