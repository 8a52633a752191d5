/*
 * Holds the factor and depth that SoftSaturation copies onto its DSP.
 */
namespace BackgroundMusicSystem.Audio.Processing_Models
{
    class SoftSaturation
    {
        public double Factor_dBV { get; set; }
        public double Depth { get; set; }
    }
}
