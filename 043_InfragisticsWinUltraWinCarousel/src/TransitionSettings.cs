using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The timing of a hot-tracking transition: it starts after the delay and lasts the duration
    /// (both in milliseconds).
    /// </summary>
    internal class TransitionSettings
    {
        internal TransitionSettings(int delay, int duration)
        {
            if (delay < 0)
                throw new ArgumentOutOfRangeException("delay");
            if (duration < 0)
                throw new ArgumentOutOfRangeException("duration");
            this.Delay = delay;
            this.Duration = duration;
        }

        internal int Delay { get; private set; }

        internal int Duration { get; private set; }

        /// <summary>How far (0 to 1) the transition is after the elapsed milliseconds.</summary>
        internal float GetProgress(int elapsed)
        {
            if (elapsed <= this.Delay)
                return 0f;
            if (this.Duration == 0)
                return 1f;
            return Math.Min(1f, (elapsed - this.Delay) / (float)this.Duration);
        }
    }
}
