/*
 * Event data naming the Guid of the song that was scheduled.
 */
using System;

namespace BackgroundMusicSystem.Scheduler
{

    public class SongScheduledEventArgs : EventArgs
    {
        public Guid SongId { get; set; }

        public SongScheduledEventArgs(Guid songId)
        {
            this.SongId = songId;
        }
    }
}
