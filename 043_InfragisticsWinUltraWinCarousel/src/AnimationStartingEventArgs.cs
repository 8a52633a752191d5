using System.ComponentModel;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguents passed when the carousel is about to animate.
    /// </summary>
    public class AnimationStartingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Internal so that only the control can create these arguments; handlers can set Cancel to
        /// stop the animation.
        /// </summary>
        internal AnimationStartingEventArgs()
        {
        }
    }
}
