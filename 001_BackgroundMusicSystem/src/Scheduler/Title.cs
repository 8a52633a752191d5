namespace BackgroundMusicSystem.Scheduler
{
    /// <summary>
    /// Represents a song title with its scheduling information.
    /// </summary>
    public class Title
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Title()
        {
        }

        /// <summary>
        /// Gets or sets the name of the title.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the tally count for this title.
        /// </summary>
        public int Tally { get; set; }

        /// <summary>
        /// Gets or sets the score for this title.
        /// </summary>
        public double Score { get; set; }

        /// <summary>
        /// Gets or sets when this title was last played.
        /// </summary>
        public double WhenPlayed { get; set; }

        /// <summary>
        /// Gets or sets whether this title can be played.
        /// </summary>
        public bool OK2Play { get; set; }

        /// <summary>
        /// Gets or sets the highest priority for this title.
        /// </summary>
        public int Highestp { get; set; }

        /// <summary>
        /// Gets or sets whether this title features in the channel.
        /// </summary>
        public bool FeaturesInChannel { get; set; }

        /// <summary>
        /// Gets or sets the hash code for the title name.
        /// </summary>
        public int NameHash { get; set; }
    }
}
