/*
 * Declares a settings struct with five public fields, plus three static amplitude properties that
 * start at zero and are shared by every instance and caller.
 */
using System;
using static System.Math;

namespace BackgroundMusicSystem
{
    internal sealed class RMSAGC
    {
        public struct AGCConfig
        {
            public float gain;
            public int delay;
            public int count;
            public float high;
            public int quiet;
        }
        public static double AmpTarget { get; set; } = 0.0;
        public static double AmpQuiet { get; set; } = 0.0;
        public static float AmpRate { get; set; } = 0;

        public RMSAGC() { }
    }
}
