using System;

namespace BackgroundMusicSystem.Scheduler
{
    /// <summary>
    /// Small model used to pass song play history between functions
    /// </summary>
    public class SongPlay
    {
        /// <summary>
        /// Gets or sets the unique identifier for the song.
        /// </summary>
        public Guid SongId { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the song was played.
        /// </summary>
        public DateTime PlayDate { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SongPlay()
        {
        }

        /// <summary>
        /// Constructor with song ID and play date.
        /// </summary>
        /// <param name="songId">The unique identifier for the song.</param>
        /// <param name="playDate">The date and time when the song was played.</param>
        public SongPlay(Guid songId, DateTime playDate)
        {
            // No check is made here. Connector builds these objects straight from history rows
            // read from the database.
            SongId = songId;
            PlayDate = playDate;
        }
    }
}
