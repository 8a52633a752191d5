namespace BackgroundMusicSystem.Audio.Processing_Models
{
    class Compressor
    {
        /// <param name="gain"> //gain dB[-60 to +60]</param>
        /// <param name="threshold">//theshold[-60 to 0]</param>
        /// <param name="ratio">//ratio[1 to 100]</param>
        /// <param name="attack">// attack[0.001 to 1]</param>
        /// <param name="release">// release[0.01 to 5]</param>
        public float Gain { get; set; }
        /// <summary>
        /// Values are not clamped before reaching BASS_BFX_COMPRESSOR2, so callers keep them in the
        /// ranges above.
        /// </summary>
        public float Threshold { get; set; }
        public float Ratio { get; set; }
        public float Attack { get; set; }
        public float Release { get; set; }

    }
}
