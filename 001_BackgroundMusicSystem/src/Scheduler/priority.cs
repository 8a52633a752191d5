/*
 * Groups the ranking values for a scheduling candidate: tally, score, last play time, eligibility
 * and channel presence.
 */
namespace BackgroundMusicSystem.Scheduler
{
    public class Priority
    {
        public Priority() { }
        /// <summary>
        /// whenPlayed arrives as an int and widens into the double WhenPlayed property.
        /// </summary>
        public Priority(int tally, int score, int whenPlayed, bool ok2Play, 
            bool featuresInChannel) 
        {
            this.Tally = tally;
            this.Score = score;
            this.WhenPlayed = whenPlayed;
            this.OK2Play = ok2Play;
            this.FeaturesInChannel = featuresInChannel;
        }

        public int Tally { get; set; }
        public int Score { get; set; }
        public double WhenPlayed { get; set; }
        public bool OK2Play { get; set; }

        public bool FeaturesInChannel { get; set; }
    }
}
