using System;
using System.Collections.Generic;
using System.Linq;

namespace BackgroundMusicSystem.Scheduler
{
    /// <summary>
    /// Represents a music track with its metadata and scheduling information.
    /// This class encapsulates all properties needed for song selection and playback rotation.
    /// </summary>
    public class Song
    {
        /// <summary>
        /// Artist names are kept in a set, so the same name added twice is stored once, and the
        /// order in which artists come back is not guaranteed to match the order they were added.
        /// </summary>
        private readonly HashSet<string> _songArtist;
        /// <summary>
        /// Categories are kept in a list. The single-item AddCategory skips duplicates, but the
        /// list overload appends without checking, so one category can appear more than once.
        /// </summary>
        private readonly List<Characteristic> _SongCategory;
        /// <summary>
        /// Play dates are not sorted when added. History and dateLastPlayed sort them newest first
        /// on each read, and every access to this list takes a lock on the list itself.
        /// </summary>
        private readonly List<DateTime> _History;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Song()
        {
            _songArtist = new HashSet<string>();
            _SongCategory = new List<Characteristic>();
            _History = new List<DateTime>();
        }

        /// <summary>
        /// Constructor with song ID.
        /// </summary>
        /// <param name="id">The unique identifier for this song.</param>
        public Song(Guid id) : this()
        {
            SongId = id;
        }

        private Guid _songId;

        /// <summary>
        /// Gets or sets the unique identifier for this song.
        /// </summary>
        public Guid SongId
        {
            get => _songId;
            set => _songId = value;
        }

        /// <summary>
        /// Gets or sets the title of the song.
        /// </summary>
        public string SongTitle { get; set; }

        #region History

        /// <summary>
        /// Adds a play date to the song's playback history.
        /// </summary>
        /// <param name="play">The date and time when the song was played.</param>
        public void AddHistory(DateTime play)
        {
            // The lock on the list is shared with the History and dateLastPlayed getters, so a
            // date cannot be added while one of them is sorting.
            lock (_History)
            {
                _History.Add(play);
            }
        }

        /// <summary>
        /// Adds multiple play dates to the song's playback history.
        /// </summary>
        /// <param name="play">A list of dates and times when the song was played.</param>
        public void AddHistory(List<DateTime> play)
        {
            lock (_History)
            {
                // A null list is allowed and does nothing. Connector's GetSongHistory returns null
                // when the zone's history cache is empty.
                if (play == null)
                    return;

                _History.AddRange(play);
            }
        }

        /// <summary>
        /// Adds a database null value to the history (no-op for safety).
        /// </summary>
        /// <param name="play">A DBNull value.</param>
        public void AddHistory(DBNull play)
        {
            // DBNull overload - no-op for safety
        }

        /// <summary>
        /// Gets the complete playback history sorted by most recent first.
        /// </summary>
        public DateTime[] History
        {
            get
            {
                // The sort changes the stored list in place. Later readers therefore see it newest
                // first even without calling this getter.
                try
                {
                    lock (_History)
                    {
                        // Comparing b to a gives descending order. For example, plays at 09:00 and
                        // 10:30 come back as [10:30, 09:00].
                        _History.Sort((a, b) => b.CompareTo(a));
                    }
                }
                catch (Exception)
                {
                    // Continue with unsorted history
                }

                // A second lock is taken to copy the list. Callers get a snapshot, so changes made
                // through AddHistory afterwards do not show up in an array they already hold.
                lock(_History)
                {
                    return _History.ToArray();
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the end time restriction.
        /// </summary>
        public int endTime { get; set; }

        #region Category

        /// <summary>
        /// Adds a category to the song's characteristics.
        /// </summary>
        /// <param name="category">The category to add.</param>
        public void AddCategory(Characteristic category)
        {
            // Contains uses Characteristic's own equality. If that type does not override Equals,
            // only the same instance counts as a duplicate.
            if (!_SongCategory.Contains(category))
                _SongCategory.Add(category);
        }

        /// <summary>
        /// Adds multiple categories to the song's characteristics.
        /// </summary>
        /// <param name="category">A list of categories to add.</param>
        public void AddCategory(List<Characteristic> category)
        {
            // This overload does no duplicate check, unlike the single-item one. A null list is
            // skipped, and Connector passes null when the attribute cache is empty.
            if (category != null)
                _SongCategory.AddRange(category);
        }

        /// <summary>
        /// Adds a database null value to the category (no-op for safety).
        /// </summary>
        /// <param name="category">A DBNull value.</param>
        public void AddCategory(DBNull category)
        {
            // DBNull overload - no-op for safety
        }

        #endregion

        /// <summary>
        /// Gets or sets the start time restriction.
        /// </summary>
        public int startTime { get; set; }

        /// <summary>
        /// Adds an artist name to the song's artist collection.
        /// </summary>
        /// <param name="name">The artist name to add. Empty names are ignored.</param>
        public void AddArtist(string name)
        {
            // A null name is not guarded here and would throw. Connector sends string.Empty for a
            // missing artist column, and this check drops it.
            if (name.Length == 0)
                return;

            if (!_songArtist.Contains(name))
                _songArtist.Add(name);
        }

        /// <summary>
        /// Adds a database null value to the artist (no-op for safety).
        /// </summary>
        /// <param name="name">A DBNull value.</param>
        public void AddArtist(DBNull name)
        {
            // DBNull overload - no-op for safety
        }

        #region Artist

        /// <summary>
        /// Adds multiple artists to the song's artist collection.
        /// </summary>
        /// <param name="name">A list of artist names to add.</param>
        public void AddArtist(List<string> name)
        {
            // This overload does not skip empty names, and a null list would throw. Duplicates are
            // still absorbed by the set.
            foreach (var s in name)
            {
                _songArtist.Add(s);
            }
        }

        /// <summary>
        /// Gets the list of artist names for this song.
        /// </summary>
        public List<string> Artists
        {
            // Each call returns a new copy, so changing the returned list does not change this
            // song's artists.
            get { return _songArtist.ToList(); }
        }

        /// <summary>
        /// Gets or sets the duration of the song.
        /// </summary>
        public double songLength { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets the calculated score for this song.
        /// </summary>
        public double songScore { get; set; }

        /// <summary>
        /// Gets or sets the number of minutes since this song was last played.
        /// </summary>
        public double MinsAgoLastPlayed { get; set; }

        /// <summary>
        /// Gets the timestamp of when this song was most recently played.
        /// </summary>
        public DateTime dateLastPlayed
        {
            get
            {
                lock (_History)
                {
                    // Reading the last play date also sorts the stored history as a side effect,
                    // under the same lock as AddHistory.
                    _History.Sort((a, b) => b.CompareTo(a));

                    // When there is no history, 1 Jan 1970 is returned as the default. A song that
                    // was never played therefore looks very old to anything that measures time
                    // since its last play.
                    return _History.Count > 0 ? _History[0] : new DateTime(1970, 1, 1);
                }
            }
        }

        /// <summary>
        /// Gets an array of all categories for this song.
        /// </summary>
        public Characteristic[] iSongCategory
        {
            get
            {
                // Unlike History, this getter locks, but the Add methods on the category list do
                // not. Any exception during the copy is caught and an empty array is returned
                // instead.
                try
                {
                    lock (_SongCategory)
                    {
                        return _SongCategory.ToArray();
                    }
                }
                catch (Exception)
                {
                    return new Characteristic[] { };
                }
            }
        }

        /// <summary>
        /// Gets or sets the last played value.
        /// </summary>
        public double LastPlayed { get; set; }

        /// <summary>
        /// Gets or sets the priority level of the song.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the yesterday song value.
        /// </summary>
        public int YestSong { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this song can be played.
        /// </summary>
        public bool OK2Play { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this song is part of the current playlist channel.
        /// </summary>
        public bool FeaturesInChannel { get; set; }

        /// <summary>
        /// Gets an array of all artists for this song.
        /// </summary>
        public string[] songArtist
        {
            get { return _songArtist.ToArray(); }
        }

        /// <summary>
        /// Gets a string containing all artists separated by forward slashes.
        /// </summary>
        public string AllArtistString
        {
            // The artists are joined with "/", so "A" and "B" become "A/B". Because they come from
            // a set, the order may not match the order they were added.
            get { return _songArtist.Count > 0 ? string.Join("/", _songArtist.ToArray()) : string.Empty; }
        }
    }

    /// <summary>
    /// Represents an encapsulation of a song and its attributes (category/characteristic information).
    /// This class is used to link songs with their scheduling characteristics.
    /// </summary>
    public class SongAttribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SongAttribute()
        {
        }

        /// <summary>
        /// Constructor with all required attributes.
        /// </summary>
        /// <param name="CategoryName">The name of the category or characteristic.</param>
        /// <param name="AttributeList">The attribute list number/list type.</param>
        /// <param name="CategoryID">The unique identifier for the category/characteristic.</param>
        /// <param name="SongID">The unique identifier for the song.</param>
        public SongAttribute(string CategoryName, int AttributeList, Guid CategoryID, Guid SongID)
        {
            this.CategoryName = CategoryName;
            this.AttributeList = AttributeList;
            this.CategoryID = CategoryID;
            this.SongID = SongID;

            // The hashes are calculated once, here, from the IDs passed in. Setting SongID or
            // CategoryID later does not update them, and the default constructor leaves both at 0.
            this.SongHash = this.SongID.GetHashCode();
            this.CategoryHash = this.CategoryID.GetHashCode();
        }

        /// <summary>
        /// Gets or sets the name of the category or characteristic.
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets or sets the attribute list number/list type.
        /// </summary>
        public int AttributeList { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier for the category/characteristic.
        /// </summary>
        public Guid CategoryID { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier for the song.
        /// </summary>
        public Guid SongID { get; set; }

        /// <summary>
        /// Gets or sets the hash code for the song ID.
        /// </summary>
        public int SongHash { get; set; }

        /// <summary>
        /// Gets or sets the hash code for the category ID.
        /// </summary>
        public int CategoryHash { get; set; }
    }
}
