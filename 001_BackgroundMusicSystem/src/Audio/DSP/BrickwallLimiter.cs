/*
 * A hard limiter that runs as a BASS DSP through BaseDSP: it clips each 32-bit float sample to
 * plus or minus a threshold that is set in dB and stored as a linear level.
 */
using Un4seen.Bass;
using Un4seen.Bass.Misc;

namespace BackgroundMusicSystem.Audio.DSP
{
    public class BrickwallLimiter : BaseDSP
    {
        private float Threashold_Value;
        public BrickwallLimiter(int channel, int priority) : base(channel, priority, System.IntPtr.Zero) { }
        /// <summary>
        /// The threshold is stored as a linear level and read back in dB. Values above 60 dB clamp
        /// to 60 dB, which is level 1000. Negative infinity stores 0, which silences every sample.
        /// For example, -6 dB stores about 0.501.
        /// </summary>
        public double Threshold
        {
            get
            {
                return Utils.LevelToDB(Threashold_Value, 1.0);
            }
            set
            {
                if (value > 60)
                    Threashold_Value = (float)Utils.DBToLevel(60, 1.0);
                else
                if (double.IsNegativeInfinity(value))
                    Threashold_Value = 0;
                else
                    Threashold_Value = (float)Utils.DBToLevel(value, 1.0);
            }
        }

        public override unsafe void DSPCallback(int handle, int channel, System.IntPtr buffer, int length, System.IntPtr user)
        {
            if (this.IsBypassed)
                return;

            if (this.ChannelBitwidth != 32)
                return;

            var info = (float*)buffer;
            // length is in bytes, so dividing it by 4 gives the number of float samples; the
            // 32-bit check above makes sure the buffer holds floats.
            for (var idx = 0; idx < length / 4; idx++)
            {
                if (info[idx] > Threashold_Value) info[idx] = Threashold_Value;
                if (info[idx] < -Threashold_Value) info[idx] = -Threashold_Value;
            }
        }

        public override void OnChannelChanged()
        {

        }

        public override string ToString() => "Brickwall Limited DSP";
    }
}
