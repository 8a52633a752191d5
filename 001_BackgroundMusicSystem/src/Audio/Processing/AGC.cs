/*
 * Adds the BASS_FX dynamic amplification effect to a channel, configures it from the AGC model and
 * stores the effect handle in fxHandle.
 */
using System;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.Misc;

namespace BackgroundMusicSystem.Audio.Processing
{
    class AGC : IProcessingBase
    {
        private void Init(Processing_Models.AGC parameters)
        {
            BassFx.BASS_FX_GetVersion();
            var p = new BASS_BFX_DAMP();

            var handle = Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_DAMP, priority);
            if (handle != 0)
            {
                // Target is converted from dB to a linear level as 10^(dB/20), so -6 dB gives
                // about 0.501; Quiet is converted through DBToLevel instead.
                var target = Math.Pow(10, parameters.Target / 20);

                p.fGain = (float)parameters.Gain;
                p.fDelay = (float)parameters.Delay;
                p.fRate = (float)parameters.Rate;
                p.fTarget = (float)target;
                p.fQuiet = (float)Utils.DBToLevel(parameters.Quiet, 1.0);

                Bass.BASS_FXSetParameters(handle, p);

                fxHandle = handle;
            }
        }

    }
}
