using System;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// Event arguments passed to event invoked when the carousel animation is completed.
    /// </summary>
    public class AnimationCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnimationCompletedEventArgs"/> class.
        /// </summary>
	    public AnimationCompletedEventArgs()
        {
            
        }
    }
}
