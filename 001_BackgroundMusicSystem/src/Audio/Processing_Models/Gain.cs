/*
 * Holds a volume in dB that defaults to 2 dB, about 1.26 linear.
 */
namespace BackgroundMusicSystem.Audio.Processing_Models
{
    class Gain
    {
        public double Volume { get; set; } = 2;
    }
}
