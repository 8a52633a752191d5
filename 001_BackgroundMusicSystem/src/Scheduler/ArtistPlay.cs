/*
 * Records one play of a named artist at a given time; neither constructor sets Id, so it stays
 * zero until assigned.
 */
using System;

namespace BackgroundMusicSystem.Scheduler
{
    public class ArtistPlay
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime PlayDate { get; set; }

        public ArtistPlay(string Name, DateTime PlayDate)
        {
            this.Name = Name;
            this.PlayDate = PlayDate;
        }
        public ArtistPlay() { }
    }
}
