/*
 * Attaches a DSP_SoftSaturation to the base class's channel and priority, copies the factor and
 * depth from the model, and starts the DSP. Channel and priority must be set before Init is
 * called.
 */
using BackgroundMusicSystem.Audio.Processing_Models;
using Un4seen.Bass.Misc;

namespace BackgroundMusicSystem.Audio.Processing
{
    class SoftSaturation : IProcessingBase
    {
        DSP_SoftSaturation softSaturation;

        public void Init(Processing_Models.SoftSaturation parameters)
        {
            softSaturation = new DSP_SoftSaturation(channel, priority)
            {
                Factor_dBV = parameters.Factor_dBV,
                Depth = parameters.Depth
            };
            softSaturation.Start();
        }
    }
}
