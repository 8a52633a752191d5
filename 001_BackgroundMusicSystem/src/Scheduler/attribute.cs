/*
 * Holds one attribute's scheduling state: its category, Guid and name plus score, tallies, ignore
 * flags, limits and play timing, all plain properties set by callers.
 */
namespace BackgroundMusicSystem.Scheduler
{
    public class Attribute
    {
        public int Cat { get; set; }
        public System.Guid Num { get; set; }
        public string Name { get; set; }
        public int Score { get; set; }
        public bool ignore_throughout { get; set; }
        public bool ignore_temp { get; set; }
        public double WhenPlayed { get; set; }
        public int Tally { get; set; }
        public int max { get; set; }

        public int Counter { get; set; }

        public bool ThisSong { get; set; }
        public bool FeaturesInChannel { get; set; }

        public bool OK2Play { get; set; }

    }
}
