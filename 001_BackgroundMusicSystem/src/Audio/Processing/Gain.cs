/*
 * Adds a BASS_FX volume effect whose level is converted from the model's dB value to a linear
 * level, and keeps the effect handle in fxHandle.
 */
using BackgroundMusicSystem.Audio.Processing_Models;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.Misc;

namespace BackgroundMusicSystem.Audio.Processing
{
    class Gain : IProcessingBase
    {
        private void Init(Processing_Models.Gain parameters)
        {
            BassFx.BASS_FX_GetVersion();
            var gain = Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_VOLUME,priority);
            var pGain = new BASS_BFX_VOLUME();

            // A zero handle means the effect could not be added, so nothing is configured or
            // stored.
            if (gain > 0)
            {
                pGain.fVolume = (float)Utils.DBToLevel(parameters.Volume, 1.0);
                Bass.BASS_FXSetParameters(gain, pGain);

                fxHandle = gain;
            }
        }
    }
}
