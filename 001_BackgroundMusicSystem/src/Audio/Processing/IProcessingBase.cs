/*
 * Holds the state each processing wrapper shares: target channel, effect priority and resulting
 * effect handle.
 */
namespace BackgroundMusicSystem.Audio.Processing
{
    class IProcessingBase
    {
        public int channel { get; set; }
        public int priority { get; set; }
        public int fxHandle { get; set; }

    }
}
