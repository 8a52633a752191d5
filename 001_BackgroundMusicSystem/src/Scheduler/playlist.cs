/*
 * Describes one scheduled song entry, gathering distinct artist names and attribute Guids in sets
 * and exposing them as array copies, alongside the song Guid, its hash, title, time and length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BackgroundMusicSystem.Scheduler
{
    public class Playlist
    {
        private readonly HashSet<string> _artist = new HashSet<string>();
        private readonly HashSet<Guid> _attrib = new HashSet<Guid>();

        /// <summary>
        /// Accepts a DBNull name and does nothing, so a database null can be passed without a type
        /// check.
        /// </summary>
        public void AddArtist(DBNull Name)
        { 
            return;
        }

        public void AddArtist(string Name)
        {
            // An empty name is skipped; a repeated name collapses in the set.
            if (Name.Length == 0) return;
            _artist.Add(Name);
        }

        /// <summary>
        /// Adds every item as given, including empty strings, which the single-name overload would
        /// skip.
        /// </summary>
        public void AddArtist(List<string> Name)
        {
            foreach (string i in Name)
            {
                _artist.Add(i);
            }
        }

        public void AddAttribute(Guid Attribute)
        {
            _attrib.Add(Attribute);
        }

        public void AddAttribute(List<Guid> Attribute)
        {
            foreach (Guid i in Attribute)
            {
                _attrib.Add(i);
            };
        }


        public Guid[] attrib { get => _attrib.ToArray(); }

        public string[] artist { get => _artist.ToArray(); }

        public DateTime Datetime { get; set; }

        private Guid _song;
        public Guid Song 
        {
            get => _song;
            set 
            { 
                _song = value; 
                // Keeps SongHash in step with Song; assigning SongHash directly afterwards breaks
                // that link.
                this.SongHash = value.GetHashCode();
            }
        }

        public int SongHash { get; set; }

        public string Title { get; set; }

        public double Mins { get; set; }
    }
}
