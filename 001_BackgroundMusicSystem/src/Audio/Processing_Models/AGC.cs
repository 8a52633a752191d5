/*
 * Holds the AGC settings; the processor converts Target and Quiet from dB to linear levels.
 */
namespace BackgroundMusicSystem.Audio.Processing_Models
{
    class AGC
    {
        public double Target { get; set; }
        public double Quiet { get; set; }
        public double Delay { get; set; }
        public double Rate { get; set; }
        public double Gain { get; set; }
    }
}
