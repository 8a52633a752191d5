/*
 * Tracks an artist's scheduling state and play history; times go into a private list through
 * AddHistory and come back newest-first through History, while the other properties are plain
 * values set by callers.
 */
using System;
using System.Collections.Generic;

namespace BackgroundMusicSystem.Scheduler
{
    public class Artist
    {
        private readonly List<DateTime> _History = new List<DateTime>();
        public Artist() { }

        public Artist(string name, bool featuresInChannel, int tally, 
            double whenPlayed, List<DateTime> history)
        {
            this.Name = name;
            this.FeaturesInChannel = featuresInChannel;
            this.Tally = tally;
            this.WhenPlayed = whenPlayed;
            this.AddHistory(history);
        }

        /// <summary>
        /// Skips a time already in the history, so adding the same DateTime twice keeps one entry.
        /// </summary>
        public void AddHistory(DateTime Play)
        {
            if (!_History.Contains(Play))
                _History.Add(Play);
        }

        /// <summary>
        /// Appends the whole list without a duplicate check; a null list is ignored, so the full
        /// constructor accepts null history.
        /// </summary>
        public void AddHistory(List<DateTime> Play)
        {
            if (Play != null)
                _History.AddRange(Play);
        }

        public DateTime[] History 
              { 
                   get 
                   { 
                       // Sorts the backing list in place, newest first, on every read, then
                       // returns a copy so callers cannot change the stored history.
                       _History.Sort((a, b) => b.CompareTo(a));
                       return _History.ToArray(); 
                   } 
              }
        public int ArtistHash { get; set; }

        public bool FeaturesInChannel { get; set; }

        public bool OK2Play { get; set; }

        public double WhenPlayed { get; set; }

        public int YestArtist { get; set; }

        public int Tally { get; set; }

        public string Name { get; set; }

        public double Score { get; set; }

        public int Id { get; set; }
    }
}
