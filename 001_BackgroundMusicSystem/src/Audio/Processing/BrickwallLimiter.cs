/*
 * Builds the BrickwallLimiter DSP on the channel and priority already set on the base class,
 * applies the model's threshold and starts the DSP.
 */
using BackgroundMusicSystem.Audio.Processing_Models;
using Un4seen.Bass.Misc;

namespace BackgroundMusicSystem.Audio.Processing
{
    class BrickwallLimiter : IProcessingBase
    {
        private DSP.BrickwallLimiter limiter;

        public void Init(Processing_Models.BrickwallLimiter parameters)
        {
            limiter = new DSP.BrickwallLimiter(channel, priority) { Threshold = parameters.Threshold };
            limiter.Start();
        }
    }
}
