using BackgroundMusicSystem.Audio.Processing_Models;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;

namespace BackgroundMusicSystem.Audio.Processing
{
    /*
    BASS_BFX_COMPRESSOR2
    This effect implements a dynamic range compressor that can be used to reduce the dynamic range, i.e. reduce the volume of loud sounds or amplify quiet sounds, 
    by narrowing or "compressing" an audio signal's dynamic range.
    */
    class Compressor : IProcessingBase
    {
        /// <summary>
        /// The BASS_FX_GetVersion call loads bass_fx. The effect is attached at the given priority,
        /// and parameters are copied unchanged with no clamping.
        /// </summary>
        private void Init(Processing_Models.Compressor parameters)
        {
            BassFx.BASS_FX_GetVersion();
            var handle = Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_COMPRESSOR2, priority);

            // A zero handle means the attach failed. Then no parameters are set and fxHandle is
            // left untouched.
            if (handle != 0)
            {
                var compressorParameters = new BASS_BFX_COMPRESSOR2()
                {
                    fThreshold = parameters.Threshold,
                    fAttack = parameters.Attack,
                    fRelease = parameters.Release,
                    fRatio = parameters.Ratio,
                    fGain = parameters.Gain
                };
                Bass.BASS_FXSetParameters(handle, compressorParameters);
                fxHandle = handle;
            }

        }
    }
}
