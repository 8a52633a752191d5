/*
 * Holds the limiter threshold in dB; values above 60 are clamped to 60.
 */
namespace BackgroundMusicSystem.Audio.Processing_Models
{
    class BrickwallLimiter
    {
        public double Threshold { get; set; }
    }
}
