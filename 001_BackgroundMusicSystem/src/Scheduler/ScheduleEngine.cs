/*
 * Picks an ordered run of songs for one zone and channel by simulating playback one slot at a
 * time. The constructor queues a background load of song attributes, play history, characteristics
 * and artists. Schedule then starts a worker thread that waits for that load, builds the song list
 * and recent playlist on first use, and runs RunTheScheduler. SetUpBaseArrays turns history into
 * slot counters and tallies for songs, artists, titles, priority levels and characteristics.
 * SchedulingMainLoop tests songs against separation and time-of-day rules, relaxing a percentage
 * factor and breaking set-list rules until a song passes, and Success_So_UpdateArrays then
 * advances every counter and the simulated clock. Nearly all state lives in instance fields that
 * these methods read and overwrite in a fixed order.
 */
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Database.Model;
using BackgroundMusicSystem.Scheduler.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BackgroundMusicSystem.Scheduler
{
    /// <summary>
    /// Results come out through SongScheduled, one event per newly picked song, and then
    /// SchedulingFinished. Callers set ChannelId, ScheduleCount, ExistingSongList and
    /// ScheduleBaseDateTime before calling Schedule, because RunTheScheduler counts the queued list
    /// and Load48HourHistory starts the clock from ScheduleBaseDateTime.
    /// </summary>
    public class ScheduleEngine : IDisposable
    {
        /// <summary>
        /// ConfigureDbConnector copies this value to the connector once, inside the setup that the
        /// constructor queues; it is also written into log lines.
        /// </summary>
        public Guid ZoneID { get; set; } = Guid.Empty;
        #region Support Classes

        /// <summary>
        /// Orders Song objects by dateLastPlayed. sortSongArray uses the Desc form, so the most
        /// recently played song comes first and later gets LastPlayed rank 1.
        /// </summary>
        public class SongComparer : IComparer
        {
            private readonly enuSortOrder lngCompType;

            public SongComparer(enuSortOrder xlngCompType)
            {
                lngCompType = xlngCompType;
            }

            int IComparer.Compare(object x, object y)
            {
                return CompareSongs(x, y);
            }

            public int CompareSongs(object x, object y)
            {
                Song song1 = (Song)x;
                Song song2 = (Song)y;
                // Any order value other than Desc, including Asc, sorts the oldest play first. The
                // casts throw InvalidCastException if the array holds anything but Song.
                switch (lngCompType)
                {
                    case enuSortOrder.Asc:
                        return song1.dateLastPlayed.CompareTo(song2.dateLastPlayed);
                    case enuSortOrder.Desc:
                        return song2.dateLastPlayed.CompareTo(song1.dateLastPlayed);
                    default:
                        return song1.dateLastPlayed.CompareTo(song2.dateLastPlayed);
                }
            }
        }

        /// <summary>
        /// Orders Work items by Score. Schedule_Work_List_Builder sorts with Desc, so the item
        /// furthest past its usual interval is tried first.
        /// </summary>
        public class WorkComparer : IComparer
        {
            private readonly enuSortOrder lngCompType;

            public WorkComparer(enuSortOrder xlngCompType)
            {
                this.lngCompType = xlngCompType;
            }

            int IComparer.Compare(object x, object y)
            {
                return CompareWork(x, y);
            }

            public int CompareWork(object x, object y)
            {
                Work work1 = (Work)x;
                Work work2 = (Work)y;
                switch (this.lngCompType)
                {
                    case enuSortOrder.Asc:
                        return work1.Score.CompareTo(work2.Score);
                    case enuSortOrder.Desc:
                        return work2.Score.CompareTo(work1.Score);
                    default:
                        return work1.Score.CompareTo(work2.Score);
                }
            }
        }
        /// <summary>
        /// One song-force candidate. num indexes _setSongList1, score is how many whole usual
        /// intervals the song is overdue, and multiple is the factor, floored at _sforce_effect
        /// percent, that shrinks the separation intervals the candidate must still pass.
        /// </summary>
        public struct SFTYPE
        {
            public int num;
            public int score;
            public double multiple;
        }

        /// <summary>
        /// Sort direction for both comparers; Asc is the value 0 and is also what any unknown value
        /// behaves like.
        /// </summary>
        public enum enuSortOrder
        {
            Asc = 0,
            Desc = 1
        }
        #endregion
        /// <summary>
        /// Days of song history loaded into AllSongHistory during background setup; CacheAllHistory
        /// uses the same span.
        /// </summary>
        private const int SONG_HISTORY_DAYS = 7;
        /// <summary>
        /// Days of artist history loaded during setup and by Cache_Artist_History.
        /// </summary>
        private const int ARTIST_HISTORY_DAYS = 7;
        /// <summary>
        /// Minutes in a day. The yesterday rules measure each play's distance from exactly this
        /// many minutes ago, and the last-play rule tests windows around each multiple of it.
        /// </summary>
        private const int ONE_DAY = 1440;

        #region Event Properties

        /// <summary>
        /// Raised on the worker thread once for each newly picked slot and carries the chosen song
        /// id; slots replayed from ExistingSongList do not raise it.
        /// </summary>
        public event ScheduleEngine.SongScheduledEventHandler SongScheduled;

        /// <summary>
        /// Raised on the worker thread at the end of a run, and on the calling thread when Schedule
        /// refuses to start or cannot start the thread.
        /// </summary>
        public event EventHandler SchedulingFinished;

        /// <summary>
        /// Raised on the calling thread just before the worker thread starts.
        /// </summary>
        public event EventHandler SchedulingStarted;

        /// <summary>
        /// Each raise carries a numeric code with a message: 1 for no channel, 4 for already
        /// running, 7 for no tracks, 8 for no channel tracks and 25 when the thread cannot start.
        /// </summary>
        public event ScheduleEngine.SchedulingErrorEventHandler SchedulingError;

        public event ScheduleEngine.SchedulingMessageEventHandler SchedulingMessage;
        #endregion
        #region EventHandler Delegates

        public delegate void SchedulingErrorEventHandler(object sender, ScheduledErrorEventArgs e);

        public delegate void SchedulingMessageEventHandler(string MessageString);

        public delegate void SongScheduledEventHandler(object sender, SongScheduledEventArgs e);

        /// <summary>
        /// RunTheScheduler and buildSongList invoke this field with progress text through ?., so
        /// nothing is sent while it is null.
        /// </summary>
        private ScheduleEngine.SchedulingMessageEventHandler SchedulingMessageEvent;

        #endregion
        #region private classes and support functions
        /// <summary>
        /// Thread started by Schedule. Because IsBackground is false, it keeps the process alive
        /// until the run ends.
        /// </summary>
        private Thread _runningThread;

        /// <summary>
        /// Song attributes keyed by Guid, as returned by the connector cache. buildSongList and
        /// Load48HourHistory hand them back to the connector. The field stays null if its load
        /// failed.
        /// </summary>
        private Dictionary<Guid, List<SongAttribute>> AllSongAttributes;
        /// <summary>
        /// Plays per song id over SONG_HISTORY_DAYS. InitialDataLoad passes it to the connector in
        /// buildSongList before Load48HourHistory appends the recent playlist entries to it.
        /// </summary>
        private Dictionary<Guid, List<SongPlay>> AllSongHistory;

        #region "threaded tasks - meat and drink of scheduler"

        // ReSharper disable once UnusedParameter.Local - called from thread pool
        private void SetupSchedulerData(object param)
        {
            // Set before any load starts. ScheduleInternal polls this flag and does not touch the
            // caches until it is cleared at the end of this method.
            _settingUpData = true;
            // The connector must hold the connection string and zone before the parallel tasks
            // below query through it.
            ConfigureDbConnector();

            // The cache loads run in parallel. All of them are awaited before _settingUpData is
            // cleared.
            var song_attributes_task = Task.Run(() => {
                // The attribute, song-history and artist-history loads run on pool threads at the
                // same time, all through the one shared connector.
                return _data.Cache_Song_Attributes_v2();
            });

            var song_history_task = Task.Run(() => {
                return _data.Cache_History(SONG_HISTORY_DAYS);
            });

            var artist_history_task = Task.Run(() => {
                return _data.Cache_Artist_History(ARTIST_HISTORY_DAYS);
            });

            // This characteristics load and the artist continuation below fill _xattrib, _xartist
            // and their lookups, and are awaited below before scheduling may start.
            var characteristics_task = Task.Run(() => {
                // The continuation reads i.Result, so a failed load rethrows inside it and faults
                // characteristics_task; that fault surfaces at the WaitAll below rather than here.
                return _data.Cache_All_Characteristics();
            }).ContinueWith((i) => Cache_All_Characteristics_v2(i.Result));

            // Cache_All_Artists_v2 runs once the artist history arrives. It stores that history on
            // the connector before the artist list is built from it.
            var artists_task = artist_history_task.ContinueWith((i) => Cache_All_Artists_v2(i.Result));

            try {
                // .Result blocks until the task ends and rethrows any failure as
                // AggregateException. Both reads share one try, so a failed attribute load also
                // leaves AllSongHistory unassigned.
                AllSongAttributes = song_attributes_task.Result;

                AllSongHistory = song_history_task.Result;
            }
            catch (AggregateException ex) {
                _logger.Error(ex);
            }

            try {
                // WaitAll waits for both tasks to finish, then throws a single AggregateException
                // holding every fault.
                Task.WaitAll(characteristics_task, artists_task);
            }
            catch (AggregateException ex) {
                _logger.Error(ex);
            }
            
            // Cleared even after failures, so scheduling goes ahead with whichever caches were
            // filled.
            _settingUpData = false;
        }
        /// <summary>
        /// Maps an artist name to its index in _xartist. It is built from the cached artist list
        /// and extended by FindOrAddArtist.
        /// </summary>
        private Dictionary<string, int> _dictArtists = new Dictionary<string, int>();

        /// <summary>
        /// Maps title text to its index in _xtitle; FindOrAddTitle is the only code that writes to
        /// it.
        /// </summary>
        private Dictionary<string, int> _dictTitles = new Dictionary<string, int>();

        /// <summary>
        /// Maps a characteristic id to its index in _xattrib; filled by the characteristic cache
        /// and by FindOrAddAttrib.
        /// </summary>
        private Dictionary<Guid, int> _dictAttributes = new Dictionary<Guid, int>();

        /// <summary>
        /// Maps a characteristic id to the size _xac had when the id was first seen. Callers use
        /// the stored value only to tell success from -1.
        /// </summary>
        private Dictionary<Guid, int> _dictXAC = new Dictionary<Guid, int>();
        #endregion

        private readonly NLog.Logger _logger = LogManager.GetLogger("ScheduleEngine");
        /// <summary>
        /// Interface with database
        /// </summary>
        private readonly Connector _data = new Connector();
        /// <summary>
        /// Ids of the songs in the current channel. Get_Songs_In_Channel replaces the whole set,
        /// and the connector reads it when it builds or refreshes the song list.
        /// </summary>
        private HashSet<Guid> SongsInChannel = new HashSet<Guid>();
        /// <summary>
        /// Artist plays appended by the artist cache methods and shared with the connector as
        /// ArtistHistory.
        /// </summary>
        private readonly List<ArtistPlay> AllArtistHistory = new List<ArtistPlay>();
        /// <summary>
        /// Characteristic rows from the cache, in load order; GetCategoryName searches them by id.
        /// </summary>
        private readonly List<category> AllCharacteristics = new List<category>();
        #endregion
        #region private globals to scheduler
        /// <summary>
        /// Slots left to fill. RunTheScheduler adds the queued count so those slots are replayed
        /// first. buildSongList sets it to the song count minus one when it is still zero.
        /// </summary>
        private int iNumberOfTracksToSchedule;
        /// <summary>
        /// Ids of songs already queued. They are replayed in order at the start of each run to
        /// bring the counters up to date.
        /// </summary>
        private Guid[] iAlreadyQueuedIDs;
        /// <summary>
        /// Set by Calculate_48hour_diff from the age of the newest playlist entry; SetUpBaseArrays
        /// adds it to history positions.
        /// </summary>
        private double xSongGap;
        private double xsongGapAt48H;
        /// <summary>
        /// Set by Schedule before the worker starts and cleared in the finally block of
        /// ScheduleInternal, so a second Schedule call during a run is refused.
        /// </summary>
        private bool bIsScheduling;
        /// <summary>
        /// Counters and intermediate values shared by SetUpBaseArrays, the OK2Play setup, the
        /// work-list searches and song force. One method may leave a value that the next one reads,
        /// so keep the call order when changing them.
        /// </summary>
        private int xa;
        private int xb_iterator;
        private int xc;
        private double xd;
        private int xe;
        private double xf;
        private int xg;
        private int xl1;
        private int xl2;
        private double xm;
        private double xk;
        private int xq;
        /// <summary>
        /// Average song length in minutes, set by Load48HourHistory; it is 3.0 when that
        /// calculation throws.
        /// </summary>
        private double avg_song_length;
        /// <summary>
        /// Number of in-channel songs. With one or two, RunTheScheduler picks directly and skips
        /// the main loop.
        /// </summary>
        private int songs_in_channel;
        /// <summary>
        /// Indices of the last and the second-to-last in-channel song found by the counting loop in
        /// RunTheScheduler.
        /// </summary>
        private int song_in_Ch1;
        private int song_in_Ch2;
        /// <summary>
        /// A percentage that scales every interval and time window. SchedulingMainLoop lowers it
        /// from 99 down to 4 to let more songs pass.
        /// </summary>
        private int xloop3;
        private int Limit1;
        private int Limit2;
        private bool bAlreadyQueued;
        /// <summary>
        /// Index in _setSongList1 of the song picked for the current slot, or -1 when a queued id
        /// is not in the list.
        /// </summary>
        private int xsuccess;
        /// <summary>
        /// The simulated clock. It starts at ScheduleBaseDateTime and moves forward by each
        /// scheduled song's length in seconds.
        /// </summary>
        private DateTime z_time_were_at;
        private double z_base_time_difference;
        /// <summary>
        /// Songs scheduled since the last song-force pick. Song force is skipped while this is
        /// below 5, which covers the first five slots a new instance schedules.
        /// </summary>
        private int _sf_spacer;
        private int _sf_usual_interval;
        private int x_pass;
        /// <summary>
        /// Used by the priority cap loop in SetUpBaseArrays. x_tally ends as the sum of in-channel
        /// song priorities, which is the base of every usual-interval calculation.
        /// </summary>
        private int x_highest_found;
        private int x_highest_allowed;
        private int x_tally;
        private int xtempi;
        private double xtempe;
        /// <summary>
        /// Indices into _setSongList1 of the songs that pass CheckOK2Play_ForSong, later sorted by
        /// songScore with the highest first.
        /// </summary>
        private int[] xsslorder;
        /// <summary>
        /// True while the background setup runs; ScheduleInternal waits on it.
        /// </summary>
        private bool _settingUpData;
        /// <summary>
        /// Number of titles in use in _xtitle. When every slot is used, FindOrAddTitle grows the
        /// array one slot at a time.
        /// </summary>
        private int _titleCount;
        /// <summary>
        /// The requested count, kept for the log line, because the working count also includes the
        /// queued songs.
        /// </summary>
        private int _originalTracksToSchedule;

        /// <summary>
        /// Per-artist counters looked up through _dictArtists. Tally sums song priorities, and
        /// WhenPlayed counts the slots since the last play.
        /// </summary>
        private Artist[] _xartist = new Artist[0];
        private Song[] _setSongList1 = new Song[0];
        /// <summary>
        /// Per-characteristic counters. Cat picks set list Cat - 1 in the four rule arrays, Counter
        /// is the run of consecutive scheduled songs carrying it, and WhenPlayed is the slots since
        /// its last play.
        /// </summary>
        private Attribute[] _xattrib = new Attribute[0];
        private Title[] _xtitle = new Title[0];
        /// <summary>
        /// Fifty priority levels, 0 to 49, indexed by a song's Priority.
        /// </summary>
        private Priority[] _xpriority = new Priority[0];
        /// <summary>
        /// Sorted work items, rebuilt by Schedule_Work_List_Builder for each candidate search.
        /// </summary>
        private Work[] _xwork = new Work[0];
        /// <summary>
        /// For each characteristic id, the run of consecutive scheduled songs carrying it;
        /// Success_So_UpdateArrays either increments or zeroes every entry.
        /// </summary>
        private Dictionary<System.Guid, int> _xac = new Dictionary<System.Guid, int>();
        /// <summary>
        /// Recent playlist entries, treated as oldest first. The code reads the last entry as the
        /// newest, and AddNewPlaylistEvent appends each scheduled song at the end.
        /// </summary>
        private List<Playlist> _x48Hours = new List<Playlist>();
        private readonly uint z_log = 1U;
        /// <summary>
        /// Fixed at 2, which selects the running-counter ranking in SetUpBaseArrays and
        /// SetUpBaseArrays_48Hours rather than the branches that test for 1.
        /// </summary>
        private readonly uint z_hist_method = 2U;
        /// <summary>
        /// Defaults for the last-play rule. LoadSetConfiguration overwrites them from the channel,
        /// and Setup_Rules clamps them before each run.
        /// </summary>
        private bool _lastPlaySongRuleOn = true;
        private int _lastPlaySongRuleDays = 18;
        private int z_last_play_song_rule_mins = 240;
        /// <summary>
        /// This and the other rule multipliers are percentages. SchedulingMainLoop resets them to
        /// 100, and they are lowered when too many songs break a rule.
        /// </summary>
        private double z_last_play_song_rule_multiplyer = 100.0;
        private int z_last_play_song_rule_PERCENT = 20;
        private bool z_yesterday_artist_rule_on = true;
        private int z_yesterday_artist_rule_mins = 30;
        private double z_yesterday_artist_rule_multiplyer = 100.0;
        private int z_yesterday_artist_rule_PERCENT = 10;
        private bool z_yesterday_song_rule_on = true;
        private int z_yesterday_song_rule_mins = 60;
        private double z_yesterday_song_rule_multiplyer = 100.0;
        private int z_yesterday_song_rule_PERCENT = 15;
        /// <summary>
        /// Song-force settings. Setup_Rules clamps the effect to 0 to 100, the start to at least 1,
        /// the end to at least 1.2 times the start, and the power to 1 to 20 before inverting it.
        /// </summary>
        private readonly bool _songforce = true;
        private int _sforce_effect = 30;
        private double _sforce_start = 1.5;
        private double _sforce_end = 4.0;
        private int _sforce_power = 15;
        private SFTYPE[] _sf_songs = new SFTYPE[1];
        /// <summary>
        /// Holds the total playlist length in seconds after Load48HourHistory, which Setup_Rules
        /// and Calculate_48hour_diff read. The OK2Play and song-force methods also store
        /// intermediate values here, so those readers see whatever was stored last.
        /// </summary>
        private double xtempd = 1.0;

        // ReSharper disable InconsistentNaming
        private readonly bool[] bRuleThisTime = new bool[4];
        /// <summary>
        /// Per set list, whether its consecutive limit is enforced. LoadSetConfiguration stores the
        /// inverted breakable flags from the channel here.
        /// </summary>
        private readonly bool[] bRuleForce = new bool[4];
        /// <summary>
        /// Working copy used during one SchedulingMainLoop step. Once a list is broken its flag is
        /// cleared, so it is not picked again.
        /// </summary>
        private readonly bool[] bRuleBreakable = new bool[4];
        /// <summary>
        /// Per set list, how many scheduled songs in a row may share a characteristic of that list;
        /// zero turns that list's rule off.
        /// </summary>
        private readonly int[] iRuleAmount = new int[4];

        private Guid _channelId = Guid.Empty;
        // ReSharper restore InconsistentNaming
        #endregion

        #region Public routines (callable from a parent class)

        public ScheduleEngine(Guid zoneId)
        {
            ZoneID = zoneId;

            _logger.Info("Creating scheduler instance for zone {0}", zoneId);

            // The constructor returns at once. The cache load runs on a pool thread, and the
            // worker started by Schedule waits for it.
            ThreadPool.QueueUserWorkItem(SetupSchedulerData);
        }

        /// <summary>
        /// The order matters. Get_Songs_In_Channel fills the id set that buildSongList hands to the
        /// connector, and Load48HourHistory needs the built list to work out the average length.
        /// </summary>
        private void InitialDataLoad()
        {
            _logger.Debug("Scheduler: Inital Data Load for zone {0}", ZoneID);
            Get_Songs_In_Channel();
            buildSongList();
            Load48HourHistory();
        }

        /// <summary>
        /// Body of the worker thread. Any exception is logged and bIsScheduling is cleared, but
        /// SchedulingFinished is raised only when RunTheScheduler reaches its own end or one of its
        /// guards.
        /// </summary>
        private void ScheduleInternal()
        {
            try {
            // The short sleep gives the pool thread queued by the constructor time to set
            // _settingUpData before it is polled.
            Thread.Sleep(50);

            while (_settingUpData)
            {
                Thread.Sleep(10);
            }
            // Is this the first time the schedule process has been called? 

            if (_setSongList1 == null || !_setSongList1.Any())
            {
                // The list is built only on the first run. Later runs keep the song list, the
                // recent playlist and the clock left by the previous run.
                InitialDataLoad();
            }

            _logger.Debug("Started Schedule");
            RunTheScheduler();
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }
            finally {
                bIsScheduling = false;
            }
        }

        /// <summary>
        /// Returns the index of name in _xartist, appending a new artist with empty tallies when
        /// the name is unknown. Returns -1 for a null or empty name or when growth fails. The array
        /// grows by one per new artist, so the new index equals the old length.
        /// </summary>
        private int FindOrAddArtist(string name)
        {
            int artistIndex;

            if(string.IsNullOrEmpty(name))
            {
                return -1;
            }

            try {
                if (_dictArtists.TryGetValue(name, out int idx)) {
                    return idx;
                }
            }
            catch (ArgumentNullException ex) {
                _logger.Error(ex);

                return -1;
            }

            try {
                @Array.Resize(ref _xartist, _xartist.GetLength(0) + 1);
            }
            catch (ArgumentOutOfRangeException ex) {
                _logger.Error(ex);

                return -1;
            }

            try {
                artistIndex = _xartist.GetUpperBound(0);
            }
            catch (IndexOutOfRangeException ex) {
                _logger.Error(ex);

                return -1;
            }

            try {
                // A duplicate name makes Add throw ArgumentException; this is logged and the new
                // slot is still filled.
                _dictArtists.Add(name, artistIndex);
            }
            catch (ArgumentNullException ex) {
                _logger.Error(ex);
            }
            catch (ArgumentException ex) {
                _logger.Error(ex);
            }
            
            // A new artist starts with WhenPlayed far beyond any slot count, the song count plus
            // 5000000, so it looks long unplayed until SetUpBaseArrays lowers it. Example: with
            // 300 songs it starts at 5000300.
            _xartist[artistIndex] = new Artist {
                Name = name,
                Tally = 0,
                WhenPlayed = _setSongList1.GetLength(0) + 5000000,
                FeaturesInChannel = false,
                OK2Play = true,
                ArtistHash = name.GetHashCode()
            };

            return artistIndex;
        }

        /// <summary>
        /// Works like FindOrAddArtist but tracks used slots with _titleCount. A null name makes
        /// TryGetValue throw and yields -1, while an empty name is stored as a title.
        /// </summary>
        private int FindOrAddTitle(string name)
        {
            int titleIndex;

            try {
                if (_dictTitles.TryGetValue(name, out titleIndex)) {
                    return titleIndex;
                }
            }
            catch (ArgumentNullException ex) {
                _logger.Error(ex);

                return -1;
            }

            try {
                _dictTitles.Add(name, _titleCount);
            }
            catch (Exception ex) {
                _logger.Error(ex);

                return -1;
            }

            try {
                // The array grows only when every slot is used. Example: with _titleCount 0 and an
                // empty array, the array becomes length 1 and the title goes into slot 0.
                if (_titleCount >= _xtitle.GetLength(0))
                {
                    @Array.Resize(ref _xtitle, _xtitle.GetLength(0) + 1);
                }
            }
            catch (Exception ex) {
                _logger.Error(ex);

                return -1;
            }

            _xtitle[_titleCount] = new Title {
                Name = name,
                Tally = 0,
                WhenPlayed = _setSongList1.GetLength(0) + 5000000,
                Highestp = 0,
                FeaturesInChannel = false,
                NameHash = name.GetHashCode(),
                OK2Play = true
            };

            titleIndex = _titleCount;
            _titleCount += 1;

            return titleIndex;
        }

        /// <summary>
        /// Returns a position for the id from _dictXAC and makes sure _xac holds an entry for it,
        /// starting at 0. An existing _xac value is kept, so the consecutive count survives.
        /// </summary>
        private int FindOrAddXac(Guid inputIndex)
        {
            int xacIndex;

            try {
                if (_dictXAC.TryGetValue(inputIndex, out xacIndex))
                {
                    return xacIndex;
                }
            }
            catch (ArgumentNullException ex) {
                _logger.Error(ex);

                return -1;
            }

            xacIndex = _xac.Count;
            _dictXAC.Add(inputIndex, xacIndex);

            if (!_xac.ContainsKey(inputIndex))
            {
                _xac.Add(inputIndex, 0);
            }

            return xacIndex;
        }

        /// <summary>
        /// Returns the _xattrib index for a characteristic id, appending an entry with no tally
        /// when the id is unknown. The name comes from the cached characteristic rows and the
        /// Counter from _xac.
        /// </summary>
        private int FindOrAddAttrib(Guid attribNo)
        {
            int xac;

            try {
                if (_dictAttributes.TryGetValue(attribNo, out int idx))
                {
                    return idx;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                return -1;
            }

            _logger.Trace("Attribute not found, adding it now");
            try
            {
                Array.Resize(ref _xattrib, _xattrib.GetLength(0) + 1);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _logger.Error(ex);

                return -1;
            }
            
            int upperBound = _xattrib.GetUpperBound(0);
            _logger.Trace("Adding attribute to index {0}", upperBound);
            _dictAttributes.Add(attribNo, upperBound);

            _xattrib[upperBound] = new Attribute();
            _xattrib[upperBound].Num = attribNo;
            _xattrib[upperBound].Name = GetCategoryName(attribNo);
            _xattrib[upperBound].Tally = 0;
            // Uses the same far-past start as artists, so the first song that SetUpBaseArrays
            // finds carrying this characteristic lowers it.
            _xattrib[upperBound].WhenPlayed = _setSongList1.GetLength(0) + 5000000;
            _xattrib[upperBound].ThisSong = false;
            _xattrib[upperBound].OK2Play = true;
            _xattrib[upperBound].FeaturesInChannel = false;

            xac = FindOrAddXac(attribNo);
            if (!xac.Equals(-1))
            {
                _xattrib[upperBound].Counter = _xac[attribNo];
            }

            return upperBound;
        }

        /// <summary>
        /// Clears the in-channel flags so SetUpBaseArrays can set them again from the current
        /// songs. Also makes _xpriority exactly 50 slots, one for each priority 0 to 49.
        /// </summary>
        private void ClearArrayStructures()
        {
            foreach (var artistIdx in _xartist)
                artistIdx.FeaturesInChannel = false;
            
            foreach (var titleIdx in _xtitle)
                titleIdx.FeaturesInChannel = false;

            foreach (var attribIdx in _xattrib)
                attribIdx.FeaturesInChannel = false;

            try {
                Array.Resize(ref _xpriority, 50);
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds every counter that the main loop reads from the song list and recent history,
        /// once per RunTheScheduler call. Songs get LastPlayed ranks. Artists, titles, priority
        /// levels and characteristics then take the smallest rank among their songs as WhenPlayed
        /// and the sum of their songs' priorities as Tally.
        /// </summary>
        private void SetUpBaseArrays()
        {
            ClearArrayStructures();

            if (_setSongList1 == null || !_setSongList1.Any()) {
                return;
            }

            int lowerBound = _setSongList1.GetLowerBound(0);
            int upperBound = _setSongList1.GetUpperBound(0);
            int totalSongs = _setSongList1.GetLength(0);
            // The rule limits depend on the song count and on the total playlist length in xtempd,
            // so they are clamped before the priorities change.
            Setup_Rules();

            Jiggle_Priorities();

            Calculate_48hour_diff();

            xc = 0;
            x_pass = 0;
            // Caps priorities so that no song holds more than about a tenth of the total weight.
            // Each pass sums in-channel priorities, allows tally/10 rounded and clamped to 1..49,
            // and clips higher songs. Clipping lowers the tally, so passes repeat until the cap
            // reaches 1, the highest priority is within the cap, or 1000 passes have run. Example:
            // 40, 5, 5 give tally 50 and cap 5; the next pass gives tally 15 and cap 2; the next
            // gives tally 6 and cap 1, and all three songs end at 1.
            do {
                x_highest_found = 0;
                x_tally = 0;
                x_pass += 1;
                foreach (Song song in _setSongList1) {
                    if (song.FeaturesInChannel) {
                        x_tally += song.Priority;
                        if (song.Priority > x_highest_found) {
                            x_highest_found = song.Priority;
                        }
                    }
                }

                x_highest_allowed = Convert.ToInt32(x_tally / 10d);
                if (x_highest_allowed < 1) {
                    x_highest_allowed = 1;
                }

                if (x_highest_allowed > 49) {
                    x_highest_allowed = 49;
                }

                _logger.Trace("Tally={0}, Highest allowed ={1}, Highest Found={2}", x_tally, x_highest_allowed, x_highest_found);
                if (x_highest_allowed < x_highest_found) {
                    _logger.Trace("** Priority being limited to:{0}", x_highest_allowed);
                    foreach (Song song in _setSongList1) {
                        if (song.FeaturesInChannel && song.Priority > x_highest_allowed) {
                            song.Priority = x_highest_allowed;
                            object[] arrayOfobjects = {
                                song,
                                song.AllArtistString,
                                song.SongTitle,
                                song.Priority
                            };
                            _logger.Trace("  song:{0} [{1}/{2}] priority limited to {3}", arrayOfobjects);
                        }
                    }
                }
            } while (x_highest_allowed != 1 && (x_highest_found - 1 >= x_highest_allowed && x_pass != 1000));
            // x_tally is recounted after clipping. Every usual interval below is x_tally divided
            // by a tally, measured in slots. Example: tally 200 and an artist tally of 10 mean the
            // artist is due about every 20 songs.
            x_tally = 0;
            foreach (Song song in _setSongList1) {
                if (song.FeaturesInChannel) {
                    x_tally += song.Priority;
                }
            }

            _logger.Trace("Total of SONGS after PRIORITY's taken into account IS: {0}", x_tally);

            // Each level starts far past any rank and then takes the smallest LastPlayed among its
            // songs.
            for (int r = 0; r <= 49; r++) {
                _xpriority[r] = new Priority { WhenPlayed = totalSongs + 50000 };
            }

            xa = 0;
            xf = 0d;
            xq = 0;
            // Songs that match the recent playlist get their ranks first. xa is how many leading
            // songs matched, and the loop below continues from there.
            xa = SetUpBaseArrays_48Hours();
            if(_x48Hours != null) {
                xd = _x48Hours.Count + 1 + xSongGap;
            }else {
                xd = 0 + 1 + xSongGap;
            }

            if (xd < xsongGapAt48H) {
                xd = xsongGapAt48H;
            }

            if (totalSongs > xa){
                _logger.Trace("lets fill in the rest...., from element {xa} to {upperBound}");

                // With z_hist_method 2, LastPlayed becomes the next value of xq. The list, sorted
                // most recent first, is numbered 1, 2, 3 and so on, continuing after the matched
                // songs; the minutes-based value assigned just before is replaced.
                for (int n = xa; n <= upperBound; n++){
                    double xtempe = (_setSongList1[n].MinsAgoLastPlayed/ avg_song_length);
                    if (xtempe > xd) {
                        xd = xtempe;
                    }

                    _setSongList1[n].LastPlayed = xd;
                    if (z_hist_method == 2U){
                        xq += 1;
                        _setSongList1[n].LastPlayed = xq;
                    }

                    if (_xpriority[_setSongList1[n].Priority].WhenPlayed > _setSongList1[n].LastPlayed) {
                        _xpriority[_setSongList1[n].Priority].WhenPlayed = _setSongList1[n].LastPlayed;
                    }

                    xd += 1;
                }
            }
           
            SetUpBaseArrays_Artists_and_Titles();
            xf = 0d;
            // Runs only when z_hist_method is 1. Artists seen in the recent playlist get
            // WhenPlayed from the larger of their position from the end and their age in average
            // song lengths.
            if (z_hist_method == 1U && _x48Hours != null && _x48Hours.Any()) {
                xa = _x48Hours.Count - 1;
                while (xa >= 0) {
                    xb_iterator = _x48Hours[xa].artist.GetLowerBound(0);
                    while (xb_iterator <= _x48Hours[xa].artist.GetUpperBound(0)) {
                        int Index = FindOrAddArtist(_x48Hours[xa].artist[xb_iterator]);
                        xd = _x48Hours.Count - 1 - xa + 1 + xSongGap;
                        double xtempe = (_x48Hours[xa].Mins/ avg_song_length);
                        if (xd > xf) {
                            xf = xd;
                        }

                        if (xtempe > xf) {
                            xf = xtempe;
                        }

                        if (Index != -1 && _xartist[Index].WhenPlayed > xf) {
                            _xartist[Index].WhenPlayed = xf;
                        }

                        _logger.Trace("... artist  {_xartist(artistIndex).Name}  at index {artistIndex} has a whenplayed of {                                          _xartist(artistIndex).WhenPlayed}");
                        xb_iterator += 1;
                    }

                    xa -= 1;
                }
            }

            _logger.Trace("Checking song artist indexes");
            // An artist takes the smallest LastPlayed among its songs. Example: songs ranked 4 and
            // 9 leave the artist at 4, meaning it played four slots ago.
            for (int n = lowerBound; n <= upperBound; n++){
                foreach (string artist_a in _setSongList1[n].songArtist){
                    int artistIndex = FindOrAddArtist(artist_a);
                    if (artistIndex != -1 && _xartist[artistIndex].WhenPlayed > _setSongList1[n].LastPlayed) {
                        _xartist[artistIndex].WhenPlayed = _setSongList1[n].LastPlayed;
                    }
                }
            }

            _logger.Trace("Checking song title indexes");
            xf = 0d;
            Playlist[] array = _x48Hours.ToArray();
            if (z_hist_method == 1U && (_x48Hours != null && _x48Hours.Any())) {
                xa = array.GetUpperBound(0);
                while (xa >= 0) {
                    if (_x48Hours[xa].Title.Length != 0) {
                        int titleIndex = FindOrAddTitle(_x48Hours[xa].Title);
                        xd = array.GetUpperBound(0) - xa + 1 + xSongGap;
                        double xtempf = _x48Hours[xa].Mins / avg_song_length;
                        if (xd > xf) {
                            xf = xd;
                        }

                        if (xtempf > xf) {
                            xf = xtempf;
                        }

                        if (titleIndex != -1 && _xtitle[titleIndex].WhenPlayed > xf) {
                            _xtitle[titleIndex].WhenPlayed = xf;
                        }

                        _logger.Trace("... title {_xtitle(titleIndex).Name} at index {titleIndex} has a whenplayed of {                                          _xtitle(titleIndex).WhenPlayed}");
                    }

                    xa--;
                }
            }

            xa = lowerBound;
            while (xa <= upperBound){
                // Songs without a title are skipped, so untitled songs never block each other
                // through title separation.
                if (!string.IsNullOrEmpty(_setSongList1[xa].SongTitle)){
                    int titleIndex = FindOrAddTitle(_setSongList1[xa].SongTitle);
                    if (titleIndex != -1 && _xtitle[titleIndex].WhenPlayed > _setSongList1[xa].LastPlayed) {
                        _xtitle[titleIndex].WhenPlayed = _setSongList1[xa].LastPlayed;
                    }

                    _logger.Trace("... title {_xtitle(TitleIndex).Name} at index {TitleIndex} has a whenplayed of {                                      _xtitle(TitleIndex).WhenPlayed}");
                }

                xa++;
            }

            _logger.Trace("Checking song charactersitic indexes");
            for (int i = lowerBound; i <= upperBound; i++) {
                _logger.Trace(".... checking song at index {xa}");
                // For each characteristic of a song, this sets Cat and the in-channel flag, adds
                // the song's priority to Tally when the song is in the channel, copies the
                // consecutive count from _xac and keeps the smallest LastPlayed. The flag is
                // assigned rather than combined, so the last song in list order that carries the
                // characteristic decides it.
                if (_setSongList1[i].iSongCategory.Any()) {
                    int attribCharacteristicCount = 0;
                    int num14 = _setSongList1[i].iSongCategory.GetUpperBound(0);
                    int j = attribCharacteristicCount;
                    while (j <= num14) {
                        if (_setSongList1[i].iSongCategory[j] != null) {
                            int index3 = FindOrAddAttrib(_setSongList1[i].iSongCategory[j].Num);
                            if (index3 != -1) {
                                _xattrib[index3].Cat = _setSongList1[i].iSongCategory[j].Cat;
                                _xattrib[index3].FeaturesInChannel = _setSongList1[i].FeaturesInChannel;
                                if (_setSongList1[i].FeaturesInChannel) {
                                    _xattrib[index3].Tally =(_xattrib[index3].Tally + _setSongList1[i].Priority);
                                }

                                if (FindOrAddXac(_setSongList1[i].iSongCategory[j].Num) != -1) {
                                    _xattrib[index3].Counter = _xac[_setSongList1[i].iSongCategory[j].Num];
                                }

                                if (_xattrib[index3].WhenPlayed > _setSongList1[i].LastPlayed) {
                                    _xattrib[index3].WhenPlayed = _setSongList1[i].LastPlayed;
                                }
                            }
                        }
                        j++;
                    }
                }
            }

            _logger.Trace("Checking playlist characteristic indexes");
            xe = -1;
            // Runs only when z_hist_method is 1. It walks up to the last 21 recent entries
            // lowering characteristic WhenPlayed values. When the newest entry is under 6.0
            // minutes old, it also rebuilds consecutive counters from the newest entries
            // backwards.
            if (z_hist_method == 1U && (_x48Hours != null && _x48Hours.Any())) {
                if (array.GetUpperBound(0) > 20) {
                    xc = array.GetUpperBound(0) - 20;
                }
                else {
                    xc = 0;
                }

                xa = array.GetUpperBound(0);
                while (xa >= xc) {
                    if (_x48Hours[xa].attrib.GetLength(0) > 0) {
                        for (int _iCount = 0; _iCount <= _x48Hours[xa].attrib.GetUpperBound(0); _iCount++) {
                            int _iAttIndex = FindOrAddAttrib(_x48Hours[xa].attrib[_iCount]);
                            if (_iAttIndex != -1 && _xattrib[_iAttIndex].WhenPlayed > array.GetUpperBound(0) - xa + 1 + xSongGap) {
                                _xattrib[_iAttIndex].WhenPlayed = array.GetUpperBound(0) - xa + 1 + xSongGap;
                            }

                            xd += 1;
                        }
                    }

                    xa -= 1;
                }

                if (_x48Hours[_x48Hours.Count - 1].Mins < 6.0) {
                    xe = array.GetUpperBound(0);
                    xd = array.GetUpperBound(0) - 20;
                    if (xd < 0d) {
                        xd = 0;
                    }

                    xa = 0;
                    xg = 0;
                    do {
                        if (xe == array.GetUpperBound(0) && _x48Hours[xe].attrib.Length - 1 == 0) {
                            xg = 1;
                        }

                        if (xg == 0) {
                            Limit1 = _x48Hours[xe].attrib.Length - 1;
                            xb_iterator = 0;
                            while (xb_iterator <= Limit1) {
                                int _iAttIndex = FindOrAddAttrib(_x48Hours[xe].attrib[xb_iterator]);
                                if (_iAttIndex >= -1 && !_xattrib[_iAttIndex].ThisSong) {
                                    _xattrib[_iAttIndex].Counter = _xattrib[_iAttIndex].Counter + 1;
                                }
                                xb_iterator++;
                            }

                            xg = 1;
                            Limit2 = _xattrib.Length - 1;
                            xc = 0;
                            while (xc <= Limit2) {
                                if (!_xattrib[xc].ThisSong && _xattrib[xc].Counter == xa) {
                                    _xattrib[xc].ThisSong = true;
                                }

                                if (!_xattrib[xc].ThisSong && _xattrib[xc].Counter > xa) {
                                    xg = 0;
                                }

                                xc += 1;
                            }
                        }

                        xe -= 1;
                        xa += 1;
                    } while (xe != xd && xg != 1);
                }
            }

            // A characteristic whose tally exceeds half of x_tally is dropped from the work list
            // and from the characteristic checks for the whole run. Example: with x_tally 200, a
            // characteristic tally of 120 exceeds 100, so it is ignored.
            Limit1 = _xattrib.Length - 1;
            xc = 0;
            while (xc <= Limit1) {
                if (_xattrib[xc].Tally > x_tally / 2.0) {
                    _xattrib[xc].ignore_throughout = true;
                }

                xc += 1;
            }
        }

        /// <summary>
        /// Walks the recent playlist newest first. Each entry whose song id equals the song at the
        /// next position of the sorted list gives that song its rank; entries that do not match are
        /// passed over without advancing. Returns how many leading songs were ranked this way.
        /// </summary>
        private int SetUpBaseArrays_48Hours()
        {
            int _iPortion48Hours = 0;

            if (_x48Hours != null && _x48Hours.Any()) {
                foreach (Playlist playlist_a in Enumerable.Reverse(_x48Hours.ToArray())) {
                    if (_iPortion48Hours < _setSongList1.Length - 1 && !(playlist_a.Song != _setSongList1[_iPortion48Hours].SongId)) {
                        xe = Convert.ToInt32(playlist_a.Mins / avg_song_length);
                        xd = _x48Hours.Count - (double)xb_iterator + xSongGap;
                        if (xe > xf) {
                            xf = xe;
                        }

                        if (xd > xf) {
                            xf = xd;
                        }

                        _setSongList1[_iPortion48Hours].LastPlayed = xf;
                        // Under method 2 the rank is the running counter xq, so the newest
                        // matching songs get 1, 2 and so on; each priority level keeps the
                        // smallest rank seen.
                        if (z_hist_method == 2U) {
                            xq++;
                            _setSongList1[_iPortion48Hours].LastPlayed = xq;
                        }

                        if (_xpriority[_setSongList1[_iPortion48Hours].Priority].WhenPlayed > _setSongList1[_iPortion48Hours].LastPlayed) {
                            _xpriority[_setSongList1[_iPortion48Hours].Priority].WhenPlayed = _setSongList1[_iPortion48Hours].LastPlayed;
                        }

                        _iPortion48Hours++;
                    }
                }
            }

            return _iPortion48Hours;
        }

        /// <summary>
        /// Adds each song's priority to the Tally of its artists, its title and its priority level,
        /// whether or not the song is in the channel. Each of these also takes its in-channel flag
        /// from the song processed last.
        /// </summary>
        private void SetUpBaseArrays_Artists_and_Titles()
        {
            int upperBound = _setSongList1.GetUpperBound(0);
            int lowerBound = _setSongList1.GetLowerBound(0);
            for (int i = lowerBound; i <= upperBound; i++) {
                foreach (string artist_a in _setSongList1[i].songArtist) {
                    int artistIndex = FindOrAddArtist(artist_a);
                    if (artistIndex != -1) {
                        _xartist[artistIndex].Tally = _xartist[artistIndex].Tally + _setSongList1[i].Priority;
                       
                        _xartist[artistIndex].FeaturesInChannel = _setSongList1[i].FeaturesInChannel;
                    }
                }

                if (!string.IsNullOrEmpty(_setSongList1[i].SongTitle)) {
                    int titleIndex = FindOrAddTitle(_setSongList1[i].SongTitle);
                    if (titleIndex != -1) {
                        _xtitle[titleIndex].Tally = _xtitle[titleIndex].Tally + _setSongList1[i].Priority;
                        _xtitle[titleIndex].FeaturesInChannel = _setSongList1[i].FeaturesInChannel;
                    }
                }

                // Priority is used here as an index into the 50 levels.
                _xpriority[_setSongList1[i].Priority].Tally = _xpriority[_setSongList1[i].Priority].Tally + _setSongList1[i].Priority;
                _xpriority[_setSongList1[i].Priority].FeaturesInChannel = _setSongList1[i].FeaturesInChannel;

            }
        }

        /// <summary>
        /// Clamps the rule settings to the channel size before each run. It changes the stored
        /// fields, so the public rule properties read back the clamped values afterwards.
        /// </summary>
        private void Setup_Rules()
        {
            // Let's not have any rules on if there aren't enough songs in the channel!
            if (_setSongList1.Length - 1 < 20) {
                _lastPlaySongRuleOn = false;
                z_yesterday_artist_rule_on = false;
                z_yesterday_song_rule_on = false;
            }

            if (z_last_play_song_rule_mins > 720) {
                z_last_play_song_rule_mins = 720;
            }

            if (_lastPlaySongRuleDays > 40) {
                _lastPlaySongRuleDays = 40;
            }

            if (z_last_play_song_rule_PERCENT > 50) {
                z_last_play_song_rule_PERCENT = 50;
            }

            if (z_last_play_song_rule_PERCENT < 1) {
                z_last_play_song_rule_PERCENT = 1;
            }

            if (z_yesterday_artist_rule_PERCENT > 50) {
                z_yesterday_artist_rule_PERCENT = 50;
            }

            if (z_yesterday_artist_rule_PERCENT < 1) {
                z_yesterday_artist_rule_PERCENT = 1;
            }

            if (z_yesterday_song_rule_PERCENT > 50) {
                z_yesterday_song_rule_PERCENT = 50;
            }

            if (z_yesterday_song_rule_PERCENT < 1) {
                z_yesterday_song_rule_PERCENT = 1;
            }

            // Don't want these rules to be too long if the channel isn't very big...
            if (!double.IsNegativeInfinity(xtempd) && z_last_play_song_rule_mins > (int)Math.Round(xtempd / 6.0 + 0.5)) {
                // A rule window may be at most a sixth of the total playlist length held in
                // xtempd. Example: xtempd 4200 gives 700.5, which Convert.ToInt32 rounds to the
                // even 700, so a 720-minute setting becomes 700.
                z_last_play_song_rule_mins = Convert.ToInt32(xtempd / 6.0 + 0.5);
            }

            if (_lastPlaySongRuleDays > Convert.ToInt32((_setSongList1.Length - 1) / 3.0 + 0.5)) {
                // The number of days may be at most a third of the song count, rounded. Example:
                // 31 songs give 30 / 3 + 0.5 = 10.5, which rounds to the even 10.
                _lastPlaySongRuleDays = Convert.ToInt32((_setSongList1.Length - 1) / 3.0 + 0.5);
            }

            // *** There's no point in nonsense values!
            if (_lastPlaySongRuleDays < 0) {
                _lastPlaySongRuleDays = 0;
                _lastPlaySongRuleOn = false;
            }

            if (z_last_play_song_rule_mins < 0) {
                // mmm, non-sense value!
                z_last_play_song_rule_mins = 0;
                z_yesterday_artist_rule_on = false;
            }

            if (z_yesterday_artist_rule_mins > 1400) {
                z_yesterday_artist_rule_mins = 1400;
            }

            // Don't want these rules to be too long if the channel isn't very big...
            if (!double.IsNegativeInfinity(xtempd) && z_yesterday_artist_rule_mins > Convert.ToInt32(xtempd / 7.0 + 0.5)) {
                z_yesterday_artist_rule_mins = Convert.ToInt32(xtempd / 7.0 + 0.5);
            }

            // *** There's no point in negative nonsense values for the timing rules!
            if (z_yesterday_artist_rule_mins < 0) {
                z_yesterday_artist_rule_mins = 0;
                z_yesterday_artist_rule_on = false;
            }

            if (z_yesterday_song_rule_mins > 1400) {
                z_yesterday_song_rule_mins = 1400;
            }

            // Don't want these rules to be too long if the channel isn't very big...
            if (!double.IsNegativeInfinity(xtempd) && z_yesterday_song_rule_mins > Convert.ToInt32(xtempd / 6.0 + 0.5)) {
                z_yesterday_song_rule_mins = Convert.ToInt32(xtempd / 6.0 + 0.5);
            }

            if (z_yesterday_song_rule_mins < 0) {
                z_yesterday_song_rule_mins = 0;
                z_yesterday_song_rule_on = false;
            }

            if (_songforce) {
                if (_sforce_effect > 100) {
                    _sforce_effect = 100;
                }

                if (_sforce_effect < 0) {
                    _sforce_effect = 0;
                }

                if (_sforce_start < 1d) {
                    _sforce_start = 1.0;
                }

                if (_sforce_end < _sforce_start * 1.2) {
                    _sforce_end = _sforce_start * 1.2;
                }

                if (_sforce_power < 1) {
                    _sforce_power = 1;
                }

                if (_sforce_power > 20) {
                    _sforce_power = 20;
                }

                // Inverts the power for song_force_handling, which goes ahead only when a random
                // draw over 0..power rounds to 1. A configured 15 becomes 6, about a one-in-six
                // chance, and 20 becomes 1, about one in two.
                _sforce_power = 21 - _sforce_power;
            }
        }

        /// <summary>
        /// Computes the minutes since each song's last play from the simulated clock, capped at
        /// 70000. Clamps in-channel priorities to 0..49 and nudges them at random. rand.Next(1, 12)
        /// returns 1 to 11, so a 2 raises the priority by one when it is below 49 and a 3 lowers it
        /// by one when it is above 1, each about once in eleven.
        /// </summary>
        private void Jiggle_Priorities()
        {
            int upperBound = _setSongList1.GetUpperBound(0);
            int lowerBound = _setSongList1.GetLowerBound(0);
            Random rand = new Random();
            for (int i = lowerBound; i <= upperBound; i++) {
                _setSongList1[i].MinsAgoLastPlayed = Convert.ToInt32((z_time_were_at - _setSongList1[i].dateLastPlayed).TotalMinutes);
                if (_setSongList1[i].MinsAgoLastPlayed > 70000d) {
                    _setSongList1[i].MinsAgoLastPlayed = 70000d;
                }

                if (_setSongList1[i].FeaturesInChannel) {
                    if (_setSongList1[i].Priority < 0) {
                        _setSongList1[i].Priority = 0;
                    }

                    if (_setSongList1[i].Priority > 49) {
                        _setSongList1[i].Priority = 49;
                    }

                    int ch = rand.Next(1, 12);
                    if (ch == 2 && _setSongList1[i].Priority < 49) {
                        _setSongList1[i].Priority++;
                    }

                    if (ch == 3 && _setSongList1[i].Priority > 1) {
                        _setSongList1[i].Priority--;
                    }
                }
            }
        }

        /// <summary>
        /// Sets each recent entry's age in minutes from the simulated clock. It then expresses the
        /// newest entry's age and a 48-hour span as counts of xtempd per song. Example: a newest
        /// entry 120 minutes old, xtempd 18000 and 100 songs give 180 per song, so xSongGap is
        /// about 0.67 and xsongGapAt48H is 16.
        /// </summary>
        private void Calculate_48hour_diff()
        {
            if (_x48Hours == null) {
                return;
            }

            foreach (Playlist xTemp48 in _x48Hours) {
                xTemp48.Mins = (z_time_were_at - xTemp48.Datetime).TotalMinutes;
            }

            if (_setSongList1.Any() && (_x48Hours != null && _x48Hours.Any())) {
                xSongGap = _x48Hours[_x48Hours.Count - 1].Mins / (xtempd / (double)_setSongList1.GetLength(0));
                xsongGapAt48H = 2880.0 / (xtempd / (double)_setSongList1.GetLength(0));
            }

            // The 48-hour gap never ends up below the newest entry's gap.
            if (xSongGap > xsongGapAt48H) {
                xsongGapAt48H = xSongGap;
            }
        }

        /// <summary>
        /// Builds the work list: one item for each in-channel priority level with tally, each
        /// characteristic not ignored, each artist and each title. Each item is scored as
        /// WhenPlayed minus its usual interval, so a positive score means overdue by that many
        /// slots. Sorted highest first, the list decides which kind of song the searches look for
        /// first. The method then scores the candidate songs in xsslorder the same way and sorts
        /// them.
        /// </summary>
        private void Schedule_Work_List_Builder()
        {
            List<Work> workList = new List<Work>();
            _logger.Trace("Schedule the worl list");
            int length;
            for (int i = 0; i <= 49; i++) {
                if (_xpriority[i] != null && _xpriority[i].Tally > 0 && _xpriority[i].FeaturesInChannel) {
                    // Priority items use the Score that SetOKBase_Priority set for the current
                    // percentage; the other kinds are scored here.
                    workList.Add(new Work(Work.WorkTypes.Priority, _xpriority[i].Score, Convert.ToInt32(i)));
                }
            }

            Limit1 = _xattrib.GetUpperBound(0);
            for (int i = 0; i <= Limit1; i++) {
                if (!_xattrib[i].ignore_throughout && _xattrib[i].FeaturesInChannel) {
                    // Attribute scores are rounded to whole slots, while the artist and title
                    // scores below keep their fractions.
                    _xattrib[i].Score = Convert.ToInt32(_xattrib[i].WhenPlayed - x_tally / (double)_xattrib[i].Tally);
                    workList.Add(new Work(Work.WorkTypes.Attribute, _xattrib[i].Score, _xattrib[i].Name, _xattrib[i].Num));
                }
            }

            Limit1 = _xartist.GetUpperBound(0);
            for (int i = 0; i <= Limit1; i++) {
                if (_xartist[i].FeaturesInChannel) {
                    // Example: WhenPlayed 25, x_tally 200 and tally 10 give 25 - 20 = 5, so the
                    // artist is five slots overdue.
                    _xartist[i].Score = _xartist[i].WhenPlayed - x_tally / (double)_xartist[i].Tally;
                    workList.Add(new Work(Work.WorkTypes.Artist, _xartist[i].Score, i, _xartist[i].Name));
                }
            }

            Limit1 = _xtitle.GetUpperBound(0);
            for (int i = 0; i <= Limit1; i++) {
                if (_xtitle[i].FeaturesInChannel) {
                    _xtitle[i].Score = _xtitle[i].WhenPlayed - x_tally / (double)_xtitle[i].Tally;
                    workList.Add(new Work(Work.WorkTypes.Title, _xtitle[i].Score, i, _xtitle[i].Name));
                }
            }

            // An empty work list leaves _xwork empty and skips the candidate sort;
            // SchedulingMainLoop then logs an error and gives up on the slot.
            if (workList.Any()) {
                _xwork = workList.ToArray();
            }
            else {
                _xwork = new Work[0];
                return;
            }

            _logger.Trace("There are now {0} items in the work list", _xwork.Length);
            WorkComparer icompSortByWork = new WorkComparer(enuSortOrder.Desc);
            try {
                // If sorting fails, the error is logged and the list is used in whatever order it
                // has.
                Array.Sort(_xwork, icompSortByWork);
            }
            catch (Exception ex) {
                _logger.Fatal(ex);
            }

            xb_iterator = 1;
            xd = 0d;
            length = _xwork.GetLength(0);
            if (length > 10) {
                length = 9;
            }

            // The listing of the top entries is built only when trace logging is on.
            if (_logger.IsTraceEnabled) {
                _logger.Trace("%%%%%%%%      Top {0} in xwork list is as follows.....", length + 1);
                int loopTo = length;
                for (int i = 0; i <= loopTo; i++) {
                    if (_xwork[i].Type == Work.WorkTypes.Artist) {
                        object[] arrayOfobjects = {
                            i,
                            _xwork[i].Score,
                            _xwork[i].Name,
                            _xartist[_xwork[i].Number].WhenPlayed
                        };
                        _logger.Trace(" % {0} A/Artist, Score:{1:0.00}, Artist:{2}, (last played={3})", arrayOfobjects);
                    }

                    if (_xwork[i].Type == Work.WorkTypes.Title) {
                        object[] arrayOfobjects2 = {
                            i,
                            _xwork[i].Score,
                            _xwork[i].Name,
                            _xtitle[_xwork[i].Number].WhenPlayed
                        };
                        _logger.Trace(" % {0} T/Title, Score:{1:0.00}, Title:{2}, (last played={3})", arrayOfobjects2);
                    }

                    if (_xwork[i].Type == Work.WorkTypes.Priority) {
                        _logger.Trace(" % {0} P/Priority, Score:{1:0.00}, priority {2}", i, _xwork[i].Score, _xwork[i].Number);
                    }

                    if (_xwork[i].Type == Work.WorkTypes.Attribute) {
                        object[] arrayOfobjects3 = {
                            i,
                            _xwork[i].Score,
                            _xwork[i].Number,
                            _xwork[i].Name
                        };
                        _logger.Trace(" % {0} R/Attrib, Score:{1:0.00}, Attrib {2}/{3}", arrayOfobjects3);
                    }
                }

                _logger.Trace("There are {0} items in the xsslorder array, the upper bound is {1}", xsslorder.GetLength(0),xsslorder.GetUpperBound(0));
            }
            if (xsslorder != null && xsslorder.Any()) {
                int _startsong1;
                for (int i = xsslorder.GetLowerBound(0); i <= xsslorder.GetUpperBound(0); i++) {
                    if (_setSongList1[xsslorder[i]].FeaturesInChannel) {
                        // A song's score in slots is LastPlayed minus x_tally / Priority. Example:
                        // rank 60, x_tally 200 and priority 4 give 60 - 50 = 10.
                        _setSongList1[xsslorder[i]].songScore = _setSongList1[xsslorder[i]].LastPlayed - x_tally / (double)_setSongList1[xsslorder[i]].Priority;
                       
                    }
                    else {
                        // Songs outside the channel get the lowest int value, so the sort puts
                        // them last.
                        _setSongList1[xsslorder[i]].songScore = -2147483648.0;
                       
                    }
                }

                // Bubble sort into descending songScore. Each pass walks from the end towards
                // xb_iterator, swapping neighbours so that a higher score moves forward. It stops
                // after a pass without swaps or after as many passes as the upper bound.
                // SchedulingMainLoop calls this only with two or more candidates, which the first
                // comparison of xa and xa + 1 needs.
                xb_iterator = 0;
                _startsong1 = xsslorder.GetUpperBound(0);
                do {
                    xa = xsslorder.GetUpperBound(0);
                    xc = 0;
                    do {
                        xa--;
                        if (_setSongList1[xsslorder[xa + 1]].songScore > _setSongList1[xsslorder[xa]].songScore) {
                            xtempi = xsslorder[xa + 1];
                            xsslorder[xa + 1] = xsslorder[xa];
                            xsslorder[xa] = xtempi;
                            xc = 1;
                        }
                    } while (xa > xb_iterator);
                    xb_iterator++;
                } while (xc != 0 && xb_iterator != _startsong1);
            }
        }

        /// <summary>
        /// Prepares the flags for one value of xloop3. It sets priority and title OK2Play, works
        /// out how far each song and artist played from this time yesterday, adjusts the
        /// yesterday-rule multipliers, and finally sets artist OK2Play.
        /// </summary>
        private void SetOK2PlaysBaseSettings()
        {
            xd = 0.0;
            SetOKBase_Priority();
            SetOKBase_Title();
            // The yesterday-song window for this percentage, before any multiplier. Example: 60
            // minutes at xloop3 99 give 61 * 0.99 = 60.39.
            z_base_time_difference = Convert.ToSingle((z_yesterday_song_rule_mins + 1) * (xloop3 * 0.01));
            xl1 = 0;
            int num = 0;
            int num2 = 0;
            foreach (Song song in _setSongList1) {
                num2++;
                song.YestSong = int.MaxValue;
                if (song.FeaturesInChannel) {
                    num++;
                }

                // Songs outside the channel are marked not OK here, and CheckOK2Play_ForSong
                // rejects them again.
                if (song.OK2Play && !song.FeaturesInChannel) {
                    song.OK2Play = false;
                }

                // YestSong is the smallest distance in minutes between any past play and exactly
                // one day ago. Example: plays 1400 and 1500 minutes ago give 40 and 60, so
                // YestSong is 40; a play 100 minutes ago gives 1340.
                foreach (DateTime dateTime in song.History) {
                    int num3 = Convert.ToInt32((z_time_were_at - dateTime).TotalMinutes);
                    if (num3 < ONE_DAY) {
                        num3 = ONE_DAY - num3;
                    }
                    else {
                        num3 -= ONE_DAY;
                    }

                    if (num3 < song.YestSong) {
                        song.YestSong = num3;
                    }
                }

                if (song.FeaturesInChannel && z_base_time_difference > song.YestSong) {
                    xl1++;
                }
            }

            // When the share of in-channel songs inside the window exceeds the allowed percent,
            // the multiplier drops to percent / share * 100. This narrows the window so fewer
            // songs are blocked. Example: 15 percent allowed with 30 of 100 songs inside gives 50,
            // which halves the window.
            if (z_yesterday_song_rule_on && xl1 / (double)num * 100.0 > z_yesterday_song_rule_PERCENT) {
                xm = z_yesterday_song_rule_PERCENT / (xl1 / (double)num * 100.0) * 100.0;
                if (z_yesterday_song_rule_multiplyer > xm) {
                    z_yesterday_song_rule_multiplyer = xm;
                }
            }

            int num4 = 0;
            // The same calculation for artists, using the artist window and each artist's play
            // history.
            z_base_time_difference = Convert.ToDouble((z_yesterday_artist_rule_mins + 1) * (xloop3 * 0.01));
            xl1 = 0;
            if (_xartist != null) {
                num2 = 0;
                foreach (Artist artist in _xartist) {
                    num2++;
                    artist.YestArtist = int.MaxValue;
                    if (artist.FeaturesInChannel) {
                        artist.OK2Play = true;
                        num4++;
                        if (artist.Tally > 0) {
                            xtempd = artist.WhenPlayed - x_tally / (double)artist.Tally * (xloop3 * 0.01);
                            if (xtempd < 0.0) {
                                artist.OK2Play = false;
                            }
                        }
                    }
                    else {
                        artist.OK2Play = false;
                    }

                    foreach (DateTime dateTime2 in artist.History)
                    {
                        int num5 = Convert.ToInt32((z_time_were_at - dateTime2).TotalMinutes);
                        if (num5 < ONE_DAY)
                        {
                            num5 = ONE_DAY - num5;
                        }
                        else
                        {
                            num5 -= ONE_DAY;
                        }
                        if (num5 < artist.YestArtist)
                        {
                            artist.YestArtist = num5;
                        }
                    }

                    if (artist.FeaturesInChannel && z_base_time_difference > artist.YestArtist) {
                        xl1++;
                    }
                }
            }

            if (z_yesterday_artist_rule_on && xl1 / (double)num4 * 100.0 > z_yesterday_artist_rule_PERCENT) {
                xm = z_yesterday_artist_rule_PERCENT / (xl1 / (double)num4 * 100.0) * 100.0;
                if (z_yesterday_artist_rule_multiplyer > xm) {
                    z_yesterday_artist_rule_multiplyer = xm;
                }
            }

            xg = 0;
            xl1 = 0;
            // SetOKBase_Artist sets the final artist OK2Play values, replacing those set in the
            // loop above.
            SetOKBase_Artist();
        }

        /// <summary>
        /// An in-channel artist stays OK unless its WhenPlayed is below its usual interval scaled
        /// by xloop3. Example: x_tally 200 and tally 10 give 20 slots. At xloop3 99 the limit is
        /// 19.8, so WhenPlayed 15 fails; at 69 the limit is 13.8, so it passes.
        /// </summary>
        private void SetOKBase_Artist()
        {
            if (_xartist != null) {
                int num = 0;
                foreach (Artist xArtist in _xartist) {
                    xArtist.OK2Play = false;
                    if (xArtist.FeaturesInChannel) {
                        num++;
                        xArtist.OK2Play = true;
                        if (xArtist.Tally > 0) {
                            xtempd = xArtist.WhenPlayed - x_tally / (double)xArtist.Tally * (xloop3 * 0.01);
                            if (xtempd < 0.0) {
                                _logger.Trace(Operators.ConcatenateObject(Operators.ConcatenateObject("      REJECTED, artist ", xArtist.Name), " has played too recently, " + xtempd));
                                xArtist.OK2Play = false;
                            }
                            else {
                                _logger.Trace(Operators.ConcatenateObject(Operators.ConcatenateObject("      PASSED, artist ", xArtist.Name), " has played too recently, " + xtempd));
                            }
                        }

                        if (xArtist.OK2Play) {
                            // xg counts the artists that remain OK.
                            xg++;
                        }
                    }
                }

                return;
            }

            _logger.Trace("!!!!!!!!!!!!!!!!! xartist was null !!!!!!!!!!!!!!!!!!");
        }

        /// <summary>
        /// Titles use the same interval test as artists. A title with zero tally keeps its
        /// in-channel flag as OK2Play, and each title that passes the test adds one to xd.
        /// </summary>
        private void SetOKBase_Title()
        {
            int num = 0;
            foreach (Title title in _xtitle)
            {
                num++;
                title.OK2Play = title.FeaturesInChannel;
                if (title.Tally > 0 && title.OK2Play){
                    xtempd = title.WhenPlayed - x_tally / (double)title.Tally * (xloop3 * 0.01);
                    if (xtempd < 0.0) {
                        _logger.Trace(Operators.ConcatenateObject(Operators.ConcatenateObject("      REJECTED, title ", title.Name), " has played too recently, " + xtempd));
                        title.OK2Play = false;
                    }
                    else {
                        _logger.Trace(Operators.ConcatenateObject(Operators.ConcatenateObject("      PASSED, title ", title.Name), " has not played too recently, " + xtempd));
                    }
                    if (title.OK2Play) {
                        xd++;
                    }
                }
            }
        }
        /// <summary>
        /// A priority level is OK when it has tally. A level holding at most 45 percent of x_tally
        /// is also tested against its usual interval, scaled by xloop3 and by a factor xk that
        /// shrinks as xloop3 falls. Such a level is blocked only when that scaled interval exceeds
        /// 2.15 slots and its score is negative. Every OK level adds its tally to xd.
        /// </summary>
        private void SetOKBase_Priority()
        {
            foreach (Priority priority in _xpriority) {
                priority.OK2Play = true;
                if (priority.Tally == 0) {
                    priority.OK2Play = false;
                }

                if (priority.Tally > 0 && (double)priority.Tally / x_tally <= 0.45) {
                    // xk by xloop3: 91 and above gives 0.75, 81-90 gives 0.6, 71-80 gives 0.5,
                    // 61-70 gives 0.4, 51-60 gives 0.28, 36-50 gives 0.15, and below 36 gives
                    // zero, which lets every such level pass.
                    xk = 0.75;
                    if (xloop3 < 91) {
                        xk = 0.6;
                    }

                    if (xloop3 < 81) {
                        xk = 0.5;
                    }

                    if (xloop3 < 71) {
                        xk = 0.4;
                    }

                    if (xloop3 < 61) {
                        xk = 0.28;
                    }

                    if (xloop3 < 51) {
                        xk = 0.15;
                    }

                    if (xloop3 < 36) {
                        xk = 0.0;
                    }

                    // Example: x_tally 200, level tally 40 and xloop3 99 give 5 * 0.99 * 0.75 =
                    // 3.71. With WhenPlayed 2 the score is -1.71, rounded to -2, so the level is
                    // blocked.
                    priority.Score = Convert.ToInt32(priority.WhenPlayed - x_tally / (double)priority.Tally * (xloop3 * 0.01) * xk);
                    if (x_tally / (double)priority.Tally * (xloop3 * 0.01) * xk <= 2.15) {
                        priority.OK2Play = true;
                    }

                    if (x_tally / (double)priority.Tally * (xloop3 * 0.01) * xk > 2.15 && priority.Score < 0) {
                        priority.OK2Play = false;
                    }
                }

                if (priority.OK2Play) {
                    xd = (xd + priority.Tally);
                }
            }
        }
        /// <summary>
        /// A song passes when every artist name that resolves to an index is OK; a song with an
        /// empty songArtist passes. FindOrAddArtist may add an unknown artist here, which starts
        /// OK, and names that give -1 are skipped.
        /// </summary>
        private bool Check_IsArtistOK2Play(int index)
        {
            if (_setSongList1[index].songArtist.GetLength(0) > 0) {
                return Enumerable.All(Enumerable.Where(Enumerable.Select(_setSongList1[index].Artists, FindOrAddArtist), artistIndex => artistIndex != -1), artistIndex => _xartist[artistIndex].OK2Play);
            }

            return true;
        }

        /// <summary>
        /// Untitled songs pass; otherwise the song's title entry decides.
        /// </summary>
        private bool Check_IsTitleOK2Play(int index)
        {
            if (string.IsNullOrEmpty(_setSongList1[index].SongTitle)) {
                return true;
            }

            int titleIndex = FindOrAddTitle(_setSongList1[index].SongTitle);
            return titleIndex <= -1 || _xtitle[titleIndex].OK2Play;
        }

        /// <summary>
        /// Every characteristic that is not ignored must be OK to play and past its usual interval
        /// scaled by xloop3. An interval under 3 slots marks the characteristic ignore_temp
        /// instead, so it is skipped for the rest of this SchedulingMainLoop call. Example: with
        /// x_tally 200 at xloop3 99, tally 50 gives 3.96 and is tested, while tally 80 gives 2.48
        /// and is ignored.
        /// </summary>
        private bool Check_IsCharacteristicOK2Play(int index)
        {
            if (_setSongList1[index].iSongCategory.GetLength(0) > 0) {
                int _SongCatCount = _setSongList1[index].iSongCategory.GetLowerBound(0);
                int num = _setSongList1[index].iSongCategory.GetUpperBound(0);
                int i = _SongCatCount;
                while (i <= num) {
                    int Index = FindOrAddAttrib(_setSongList1[index].iSongCategory[i].Num);

                    if (Index > -1 && !_xattrib[Index].ignore_throughout && !_xattrib[Index].ignore_temp) {
                        if (!_xattrib[Index].OK2Play) {
                            return false;
                        }

                        xtempe = x_tally / (double)_xattrib[Index].Tally * (xloop3 * 0.01);
                        if (xtempe < 3.0) {
                            _xattrib[Index].ignore_temp = true;
                        }
                        else {
                            xtempd = _xattrib[Index].WhenPlayed - xtempe;
                            if (xtempd < 0.0) {
                                return false;
                            }
                        }
                    }
                    i++;
                }
            }

            return true;
        }

        // ReSharper disable once InconsistentNaming
        public bool SetOK_CheckRule_YesterdaySongRule(int index)
        {
            // A song passes when its YestSong is at least the window (minutes + 1) * xloop3% *
            // multiplier%, rounded. Example: 60 minutes, xloop3 99 and multiplier 100 give a
            // window of 60, so YestSong 45 fails.
            if (!z_yesterday_song_rule_on) {
                return true;
            }

            int num = Convert.ToInt32((z_yesterday_song_rule_mins + 1) * (xloop3 * 0.01) * (z_yesterday_song_rule_multiplyer * 0.01));
            return _setSongList1[index].YestSong >= num;
        }

        // ReSharper disable once InconsistentNaming
        public bool SetOK_CheckRule_YesterdayArtistRule(int index)
        {
            // Fails when any of the song's artists, matched by name against every entry of
            // _xartist, has a YestArtist inside the artist window; songs without artists pass.
            if (!z_yesterday_artist_rule_on || _setSongList1[index].songArtist.GetLength(0) <= 0) {
                return true;
            }

            int num = Convert.ToInt32((z_yesterday_artist_rule_mins + 1) * (xloop3 * 0.01) * (z_yesterday_artist_rule_multiplyer * 0.01));
            foreach (string artist in _setSongList1[index].Artists) {
                foreach (Artist AtTemp in _xartist) {
                    if (artist == AtTemp.Name && AtTemp.YestArtist < num) {
                        return false;
                    }
                }
            }

            return true;
        }

        // ReSharper disable once InconsistentNaming
        public bool SetOK_CheckRule_AnySongPlayRule(int index)
        {
            // Blocks a song played near the same time of day on recent days. For day n the window
            // is n * 1440 minutes, plus or minus (minutes + 1) times (days - n + 1) / days, scaled
            // by xloop3 and twice by the multiplier. It checks day 1 upwards and stops after the
            // configured number of days or once the half-width drops below 2 minutes.
            if (!_lastPlaySongRuleOn || _setSongList1[index].History.GetLength(0) <= 0) {
                return true;
            }

            int num = 0;
            double base_time_difference;
            do {
                num++;
                int convertedPeriod = num * ONE_DAY;
                double xtempd = (_lastPlaySongRuleDays - (num - 1)) / (double)_lastPlaySongRuleDays * (z_last_play_song_rule_multiplyer * 0.01);
                // Example: 10 days, 240 minutes, xloop3 99 and multiplier 100. Day 1 gives 241 *
                // 0.99 = 238.59, so a play 1300 minutes ago lies inside 1201.41..1678.59 and
                // blocks the song. Day 2 uses 0.9 of that width around 2880.
                base_time_difference = (z_last_play_song_rule_mins + 1) * xtempd * (xloop3 * 0.01) * (z_last_play_song_rule_multiplyer * 0.01);
                double lowerTime = convertedPeriod - base_time_difference;
                double upperTime = convertedPeriod + base_time_difference;

                foreach (DateTime historySong in _setSongList1[index].History){
                    double dMinutesDifference = (z_time_were_at - historySong).TotalMinutes;
                    // The one-minute margins shrink the window by a minute at each end.
                    if (dMinutesDifference - 1.0 > lowerTime && dMinutesDifference + 1.0 < upperTime) {
                        return false;
                    }
                }
            } while (num != _lastPlaySongRuleDays && !(base_time_difference < 2.0));

            return true;
        }

        // ReSharper disable once InconsistentNaming
        private bool Try2Schedule_from_WorkList_Overdue_Songs(int Index)
        {
            // Looks for an OK song that matches work item Index among the overdue candidates.
            // xsslorder is sorted by songScore, and each do-while continues only while the entry
            // just checked had a positive score, so the scan stops at the first song that is not
            // overdue. On success xsuccess holds the song index.
            if (_xwork[Index].Type == Work.WorkTypes.Priority) {
                _logger.Trace("SchedFromOverdue with index {0} ({3:0.00}) which is type {1}, {2}.", Index, _xwork[Index].Type, _xwork[Index].Number, _xwork[Index].Score);
            }
            else {
                _logger.Trace("SchedFromOverdue with index {0} ({3:0.00}) which is type {1}, {2}.", Index, _xwork[Index].Type, _xwork[Index].Name, _xwork[Index].Score);
            }

            xd = -1.0;
            int _backup = -1;

            if (_xwork[Index].Type == Work.WorkTypes.Attribute)
            {
                int Attrib = FindOrAddAttrib(_xwork[Index].Id);
                if (Attrib == -1) {
                    _logger.Trace(">>> error trap: attrib number {0} not found <<<",_xwork[Index].Number);
                    return false;
                }

                if (!_xattrib[Attrib].OK2Play) {
                    _logger.Trace(">>> attrib {0} is not ok to play..", _xattrib[Attrib].Name);
                    return false;
                }

                _logger.Trace(">>> attrib {0} is ok to play..", _xattrib[Attrib].Name);
                xb_iterator = -1;
                do {
                    xb_iterator++;
                    try {
                        if (_setSongList1[xsslorder[xb_iterator]].songScore > 0.0) {
                            // _backup records that this entry was overdue; the loop condition
                            // compares it with xb_iterator to decide whether to go on.
                            _backup = xb_iterator;
                            if (_setSongList1[xsslorder[xb_iterator]].FeaturesInChannel && _setSongList1[xsslorder[xb_iterator]].OK2Play) {
                                xc = -1;
                                do {
                                    xc++;
                                    if (_setSongList1[xsslorder[xb_iterator]].iSongCategory[xc].Num == _xwork[Index].Id) {
                                        xsuccess = xsslorder[xb_iterator];
                                        _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                                        _logger.Trace("     song {0} with this attrib is ok to play [{1}/{2}]", xb_iterator,_setSongList1[xsslorder[xb_iterator]].AllArtistString,_setSongList1[xsslorder[xb_iterator]].SongTitle);
                                        return true;
                                    }
                                } while (xc != _setSongList1[xsslorder[xb_iterator]].iSongCategory.Length - 1);
                            }
                        }
                    }
                    catch (Exception){
                        // A song with no characteristics throws on iSongCategory[0]. The catch
                        // logs it, and because _backup was already set, the scan moves on.
                        _logger.Debug("Overdue Songs -> Song found without any characteristics!");
                    }
                } while (xb_iterator != xsslorder.Length - 1 && xb_iterator == _backup);

                _logger.Trace("     No song found with this attrib which is OVERDUE and ok2play down to {0}....", _backup);
            }

            // The artist, title and priority searches use xd as the same overdue marker.
            if (_xwork[Index].Type == Work.WorkTypes.Artist) {
                xb_iterator = -1;
                do {
                    xb_iterator++;
                    if (_setSongList1[xsslorder[xb_iterator]].songScore > 0.0) {
                        xd = xb_iterator;
                        if (_setSongList1[xsslorder[xb_iterator]].FeaturesInChannel && _setSongList1[xsslorder[xb_iterator]].OK2Play) {
                            for (int i = 0; i <= _setSongList1[xsslorder[xb_iterator]].songArtist.Length - 1; i++) {
                                if (_setSongList1[xsslorder[xb_iterator]].songArtist[i] == _xwork[Index].Name) {
                                    xsuccess = xsslorder[xb_iterator];
                                    _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                                    _logger.Trace("    song {0} with this artist is ok to play [{1}/{2}]",xb_iterator,_setSongList1[xsslorder[xb_iterator]].AllArtistString,_setSongList1[xsslorder[xb_iterator]].SongTitle);
                                    return true;
                                }
                            }
                        }
                    }
                } while (xb_iterator != xsslorder.Length - 1 && xb_iterator == xd);

                _logger.Trace("     No song found with this artist which is OVERDUE and ok2play down to {0}....", xd);
            }

            // Titles match by exact text, and untitled songs are skipped.
            if (_xwork[Index].Type == Work.WorkTypes.Title) {
                xb_iterator = -1;
                do {
                    xb_iterator++;
                    if (_setSongList1[xsslorder[xb_iterator]].songScore > 0.0) {
                        xd = xb_iterator;
                        if (_setSongList1[xsslorder[xb_iterator]].FeaturesInChannel && _setSongList1[xsslorder[xb_iterator]].OK2Play && !string.IsNullOrEmpty(_setSongList1[xsslorder[xb_iterator]].SongTitle) && _setSongList1[xsslorder[xb_iterator]].SongTitle.Equals(_xwork[Index].Name))
                        {
                            xsuccess = xsslorder[xb_iterator];
                            _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                            _logger.Trace("    song {0} with this title is ok to play [{1}/{2}]", xb_iterator, _setSongList1[xsslorder[xb_iterator]].AllArtistString, _setSongList1[xsslorder[xb_iterator]].SongTitle);
                            return true;
                        }
                    }
                } while (xb_iterator != xsslorder.Length - 1 && xb_iterator == xd);

                _logger.Trace("     No song found with this title which is OVERDUE and ok2play down to {0}....", xd);
            }

            if (_xwork[Index].Type == Work.WorkTypes.Priority) {
                xb_iterator = -1;
                do {
                    xb_iterator++;
                    if (_setSongList1[xsslorder[xb_iterator]].songScore > 0.0) {
                        xd = xb_iterator;
                        if (_setSongList1[xsslorder[xb_iterator]].FeaturesInChannel && _setSongList1[xsslorder[xb_iterator]].OK2Play && _setSongList1[xsslorder[xb_iterator]].Priority == _xwork[Index].Number) {
                            _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                            _logger.Trace("    Find song {0} with this priority which is ok to play [{1}/{2}]", xb_iterator, _setSongList1[xsslorder[xb_iterator]].AllArtistString, _setSongList1[xsslorder[xb_iterator]].SongTitle);
                            xsuccess = xsslorder[xb_iterator];
                            return true;
                        }
                    }
                } while (xb_iterator != xsslorder.Length - 1 && xb_iterator == xd);

                _logger.Trace("     No song found with this priority which is OVERDUE and ok2play down to {0}....", xd);
            }
            return false;
        }

        // ReSharper disable once InconsistentNaming
        private bool Try2Schedule_from_WorkList_AnyScore_(int Index)
        {
            // Uses the same matching as the overdue search, but over every candidate in xsslorder
            // whatever its score, taking the first OK match, which is the highest scored.
            _logger.Trace("SchedFromAnyScore with index {0} ({3:0.00}) which is type {1}, {2}.", Index, _xwork[Index].Type, _xwork[Index].Name, _xwork[Index].Score);
            if (_xwork[Index].Type == Work.WorkTypes.Attribute)
            {
                int AttribIndex = FindOrAddAttrib(_xwork[Index].Id);
                if (AttribIndex == -1)
                {
                    return false;
                }

                if (!_xattrib[AttribIndex].OK2Play)
                {

                    return false;
                }

                int lowerBound = xsslorder.GetLowerBound(0);
                int loopCount = lowerBound;
                while (loopCount <= xsslorder.GetUpperBound(0))
                {
                    if (_setSongList1[xsslorder[loopCount]].FeaturesInChannel && _setSongList1[xsslorder[loopCount]].OK2Play)
                    {
                        Limit1 = _setSongList1[xsslorder[loopCount]].iSongCategory.Length - 1;
                        int num = 0;
                        while (num <= Limit1)
                        {
                            if (_setSongList1[xsslorder[loopCount]].iSongCategory[num].Num == _xwork[Index].Id)
                            {
                                xsuccess = xsslorder[loopCount];
                                _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                                _logger.Trace("     song {0} with this attrib is ok to play [{1}/{2}]", loopCount,_setSongList1[xsslorder[loopCount]].AllArtistString,_setSongList1[xsslorder[loopCount]].SongTitle);
                                return true;
                            }

                            num++;
                        }
                    }

                    loopCount++;
                }

                _logger.Trace("     No song found with this attrib which is ok2play down to {0}....", xsslorder.Length - 1);
            }

            // Artists match by exact name against each of the song's artists.
            if (_xwork[Index].Type == Work.WorkTypes.Artist) {
                int lowerBound = xsslorder.GetLowerBound(0);
                int upperBound = xsslorder.GetUpperBound(0);
                int loopCount = lowerBound;
                while (loopCount <= upperBound) {
                    if (_setSongList1[xsslorder[loopCount]].FeaturesInChannel && _setSongList1[xsslorder[loopCount]].OK2Play) {
                        for (int j = 0; j <= _setSongList1[xsslorder[loopCount]].songArtist.Length - 1; j++) {
                            if (_setSongList1[xsslorder[loopCount]].songArtist[j] == _xwork[Index].Name) {
                                xsuccess = xsslorder[loopCount];
                                _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                                _logger.Trace("     song {0} with this artist is ok to play [{1}/{2}]", loopCount,_setSongList1[xsslorder[loopCount]].AllArtistString,_setSongList1[xsslorder[loopCount]].SongTitle);
                                return true;
                            }
                        }
                    }

                    loopCount++;
                }

                _logger.Trace("     No song found with this artist which is ok2play down to {0}....", xsslorder.Length - 1);
            }

            if (_xwork[Index].Type == Work.WorkTypes.Title) {
                int lowerBound = xsslorder.GetLowerBound(0);
                int upperBound = xsslorder.GetUpperBound(0);
                int loopCount = lowerBound;
                while (loopCount <= upperBound)
                {
                    if(string.IsNullOrEmpty(_setSongList1[xsslorder[loopCount]].SongTitle))
                    {
                        loopCount++;
                        continue;
                    }
                    if (_setSongList1[xsslorder[loopCount]].FeaturesInChannel && _setSongList1[xsslorder[loopCount]].OK2Play && _setSongList1[xsslorder[loopCount]].SongTitle == _xwork[Index].Name)
                    {
                        xsuccess = xsslorder[loopCount];
                        _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                        _logger.Trace("     song {0} with this title is ok to play [{1}/{2}]", loopCount,_setSongList1[xsslorder[loopCount]].AllArtistString,_setSongList1[xsslorder[loopCount]].SongTitle);
                        return true;
                    }

                    loopCount++;
                }
                _logger.Trace("     No song found with this title which is ok2play down to {0}....", xsslorder.GetUpperBound(0));
            }

            // Priority items match songs whose current Priority equals the level number.
            if (_xwork[Index].Type == Work.WorkTypes.Priority) {
                int lowerBound = xsslorder.GetLowerBound(0);
                int upperBound = xsslorder.GetUpperBound(0);
                for (int LoopCount = lowerBound; LoopCount <= upperBound; LoopCount++) {
                    if (_setSongList1[xsslorder[LoopCount]].FeaturesInChannel && _setSongList1[xsslorder[LoopCount]].OK2Play && _setSongList1[xsslorder[LoopCount]].Priority == _xwork[Index].Number) {
                        xsuccess = xsslorder[LoopCount];
                        _logger.Trace(" * * * * *   success !!!!!!!!!!!!!!!!!!");
                        _logger.Trace("     song {0} with this priority is ok to play [{1}/{2}]", LoopCount,_setSongList1[xsslorder[LoopCount]].AllArtistString,_setSongList1[xsslorder[LoopCount]].SongTitle);
                        return true;
                    }
                }

                _logger.Trace("     No song found with this priority which is ok2play down to {0}....", xsslorder.Length - 1);
            }
            return false;
        }

        // ReSharper disable once InconsistentNaming
        private bool song_force_handling()
        {
            // Picks a song that is far past its usual interval even when the normal checks would
            // reject it. After the spacer and random gates, it lists in-channel songs overdue by
            // more than (start - 1) usual intervals and sorts them by how many intervals overdue
            // they are. It takes the first that still passes the artist, title, characteristic and
            // yesterday checks with intervals shrunk by its multiple.
            if (_sf_spacer < 5) {
                _logger.Trace("..........no song-force this time as too soon after last time");
                // too soon after last SONG-FORCE slot, so just skip this round
                return false;
            }

            Random rand = new Random();
            // Goes ahead only when the draw rounds to 1; Setup_Rules explains how _sforce_power
            // sets the odds.
            xb_iterator = Convert.ToInt32(rand.NextDouble() * (double)_sforce_power);
            
            _logger.Trace("+ entering Song-Force handling section with randomiser {0} from {1} chosen.", xb_iterator, _sforce_power);
            if (xb_iterator != 1) {
                _logger.Trace("..........no song-force this time: random selection said NO!");
                return false;
            }

            _logger.Trace("..........song-force activated if required this time");
            _sf_songs = new SFTYPE[0];
            xa = -1;
            int loopTo1 = _setSongList1.GetUpperBound(0);
            for (int l = _setSongList1.GetLowerBound(0); l <= loopTo1; l++) {
                if (_setSongList1[l].FeaturesInChannel) {
                    // The usual interval in slots for this song. Example: x_tally 200 and priority
                    // 4 give 50.
                    _sf_usual_interval = Convert.ToInt32(Convert.ToInt32((double)x_tally / (double)_setSongList1[l].Priority));

                    _setSongList1[l].songScore = _setSongList1[l].LastPlayed - _sf_usual_interval;
                    _logger.Trace("Song{0} [{1}] lastplayed is {2}, usual interval is {3}", l, _setSongList1[l].AllArtistString, _setSongList1[l].LastPlayed, _sf_usual_interval);
                    xtempd = _sf_usual_interval * (_sforce_start - 1.0);
                    _logger.Trace("Song{0} [{1}] usual score {2} greater than _sf_start {3}??", l, _setSongList1[l].AllArtistString, _setSongList1[l].songScore, xtempd);
                    // Continuing the example: a start of 1.5 sets the threshold to 25, and
                    // LastPlayed 90 gives a score of 40, which qualifies.
                    if (_setSongList1[l].songScore > xtempd) {
                        xa += 1;
                        Array.Resize(ref _sf_songs, xa + 1);
                        _sf_songs[xa].num = l;
                        _sf_songs[xa].score = Convert.ToInt32(_setSongList1[l].songScore / (double)_sf_usual_interval);
                        // The multiple falls from 1 as the song gets more overdue between start
                        // and end. Continuing the example with effect 30 and end 4.0: 1 - 0.7 *
                        // (40 - 25) / (2.5 * 50) = 0.916, and the score 40 / 50 = 0.8 is stored as
                        // 1.
                        _sf_songs[xa].multiple = 1.0 - ((double)(100 - _sforce_effect) / 100.0) * ((_setSongList1[l].songScore - (_sforce_start - 1.0) * (double)_sf_usual_interval) / ((_sforce_end - _sforce_start) * (double)_sf_usual_interval));
                        if (_sf_songs[xa].multiple < (double)_sforce_effect / 100.0) {
                            _sf_songs[xa].multiple = (double)_sforce_effect / 100.0;
                        }

                        _logger.Trace("sf_song score={0:0.000}, sf_song multiple={1:0.000}", _sf_songs[xa].score, _sf_songs[xa].multiple);
                    }
                }
            }

            if (xa == -1) {
                _logger.Trace("..........no songs require the services of <song-force> this time! ");
                return false;
            }

            // Bubble sort on score, highest first, swapping all three fields together.
            do {
                xb_iterator = 0;
                for (int l = _sf_songs.Length - 1 - 1; l >= 0; l += -1) {
                    if (_sf_songs[l + 1].score > _sf_songs[l].score) {
                        xtempi = _sf_songs[l + 1].score;
                        _sf_songs[l + 1].score = _sf_songs[l].score;
                        _sf_songs[l].score = xtempi;
                        xtempi = _sf_songs[l + 1].num;
                        _sf_songs[l + 1].num = _sf_songs[l].num;
                        _sf_songs[l].num = xtempi;
                        xtempd = _sf_songs[l + 1].multiple;
                        _sf_songs[l + 1].multiple = _sf_songs[l].multiple;
                        _sf_songs[l].multiple = xtempd;
                        xb_iterator = 1;
                    }
                }
            } while (xb_iterator != 0);

            // z_log is fixed at 1, so this candidate listing goes to the trace log whenever trace
            // level is on.
            if (z_log > 0U) { 
                _logger.Trace("#### Number of songs found by SongFORCE: {0}", (_sf_songs.Length - 1 + 1));
                int l = 0;
                while (l <= _sf_songs.Length - 1) {
                    var song = _setSongList1[_sf_songs[l].num];
                    _logger.Trace("#### _sf_songs entry {0}/{1}[{2}/{3}]: sf score:{4} ord score:{5}", l + 1, _sf_songs[l].num, song.AllArtistString, song.SongTitle, Conversion.Int(_sf_songs[l].score * 100) / 100.0, Convert.ToInt32(Conversion.Int(song.songScore * 100.0)) / 100);
                    l++;
                }
            }
            xa = -1;
            // Tries the candidates in order. xf becomes 1 on the first failed check and the loop
            // moves to the next candidate; it ends when one passes with xf still 0 or the list
            // runs out.
            do {
                xa += 1;
                xf = 0.0;
                xe = 0;
                int loopTo2 = _setSongList1[_sf_songs[xa].num].songArtist.Length - 1;
                for (int l = 0; l <= loopTo2; l++) {
                    int artistIndex = FindOrAddArtist(_setSongList1[_sf_songs[xa].num].songArtist[l]);
                    // Artist separation: WhenPlayed must cover the artist's usual interval times
                    // the multiple.
                    _sf_usual_interval = Convert.ToInt32((double)x_tally / (double)_xartist[artistIndex].Tally);
                    xtempd = _xartist[artistIndex].WhenPlayed - (_sf_usual_interval * _sf_songs[xa].multiple);
                    _logger.Trace("{0} w/played={1}, usual int={2}, mple={3:0.000}, so new int={4:0.000}", _xartist[artistIndex].Name, _xartist[artistIndex].WhenPlayed, _sf_usual_interval, _sf_songs[xa].multiple, _sf_usual_interval * _sf_songs[xa].multiple);
                    _logger.Trace("checking artist {0} [{1}] of song {2}:index {3}, new normal score(+ve oktoplay,-ve not):{4:0.000}", l,_xartist[artistIndex].Name,_setSongList1[_sf_songs[xa].num].SongTitle,artistIndex,xtempd);
                    if (xtempd < 0.0) {
                        xe = l + 1;
                    }
                }

                if (xe > 0) {
                    _logger.Trace("song {0}/{1} fails song-force on artist separation for at least {2}.",_setSongList1[_sf_songs[xa].num].AllArtistString,_setSongList1[_sf_songs[xa].num].SongTitle,_setSongList1[_sf_songs[xa].num].songArtist[xe - 1]);
                    xf = 1.0;
                }

                if (xf == 0.0 && !string.IsNullOrEmpty(_setSongList1[_sf_songs[xa].num].SongTitle)) {
                    _logger.Trace("xf={0}.  that was artist, now moving on to titles", xf);
                    int titleIndex = FindOrAddTitle(_setSongList1[_sf_songs[xa].num].SongTitle);
                    _sf_usual_interval = Convert.ToInt32((double)x_tally / (double)_xtitle[titleIndex].Tally);
                    xtempd = _xtitle[titleIndex].WhenPlayed - (_sf_usual_interval * _sf_songs[xa].multiple);
                    _logger.Trace("{0} w/played={1}, usual int={2}, mple={3:0.000}, so new int={4}", _xtitle[titleIndex].Name, _xtitle[titleIndex].WhenPlayed, _sf_usual_interval, _sf_songs[xa].multiple, _sf_usual_interval * _sf_songs[xa].multiple);
                    _logger.Trace("checking title [{0}] of song {1} found index {2}, new normal score(+ve oktoplay,-ve not):{3}", _setSongList1[_sf_songs[xa].num].SongTitle, _setSongList1[_sf_songs[xa].num].AllArtistString, titleIndex, xtempd);
                    if (xtempd < 0.0) {
                        _logger.Trace("song {0}/{1} fails song-force on title separation.", _setSongList1[_sf_songs[xa].num].AllArtistString, _setSongList1[_sf_songs[xa].num].SongTitle);
                        xf = 1.0;
                    }
                }

                if (xf == 0.0) {
                    _logger.Trace("xf={0}.  that was titles, now moving on to attribs", xf);
                    if (_setSongList1[_sf_songs[xa].num].iSongCategory.Length - 1 > -1) {
                        Limit1 = _setSongList1[_sf_songs[xa].num].iSongCategory.Length - 1;
                        xb_iterator = 0;
                        while (xb_iterator <= Limit1) {
                            if (xf == 0.0) {
                                int Attribindex = FindOrAddAttrib(_setSongList1[_sf_songs[xa].num].iSongCategory[xb_iterator].Num);
                                // A characteristic blocks the candidate when it has a positive
                                // max, its consecutive Counter has reached that max, and its set
                                // list Cat - 1 is not currently breakable.
                                if (!_xattrib[Attribindex].ignore_temp && !_xattrib[Attribindex].ignore_throughout && _xattrib[Attribindex].max > 0 && _xattrib[Attribindex].Counter >= _xattrib[Attribindex].max && !bRuleBreakable[_xattrib[Attribindex].Cat - 1]) {
                                    xf = 1.0;
                                }
                            }

                            if (xf == 0.0) {
                                _logger.Trace("pass!!");
                            }


                            xb_iterator += 1;
                        }
                    }
                }
                if (xf == 0.0 && z_yesterday_song_rule_on){
                    _logger.Trace("xf={0}. that was attribs, now moving on to yest song", xf);
                    // The yesterday windows are scaled by the multiple too, so an overdue song
                    // tolerates a play closer to this time yesterday.
                    z_base_time_difference = (z_yesterday_song_rule_mins + 1) * (xloop3 * 0.01) * (z_yesterday_song_rule_multiplyer * 0.01)* _sf_songs[xa].multiple;

                    if (z_base_time_difference > _setSongList1[_sf_songs[xa].num].YestSong) {
                        _logger.Trace("song {0}/{1} fails song-force on yest song rule. (diff zone={2}, actual={3})",_setSongList1[_sf_songs[xa].num].AllArtistString, _setSongList1[_sf_songs[xa].num].SongTitle, z_base_time_difference, _setSongList1[_sf_songs[xa].num].YestSong);
                        xf = 1.0;
                    }
                }

                if (xf == 0.0 && z_yesterday_artist_rule_on) {
                    _logger.Trace("xf={0}. that was yest song, now moving on to yest artist", xf);
                    int loopTo3 = _setSongList1[_sf_songs[xa].num].songArtist.Length - 1;
                    for (int l = 0; l <= loopTo3; l++){
                        z_base_time_difference = (z_yesterday_artist_rule_mins + 1) * (xloop3 * 0.01) * (z_yesterday_artist_rule_multiplyer * 0.01) * _sf_songs[xa].multiple;
                        int index3 = FindOrAddArtist(_setSongList1[_sf_songs[xa].num].songArtist[l]);
                        if (z_base_time_difference > _xartist[index3].YestArtist){
                            xf = 1.0;
                            _logger.Trace("song {0}/{1} fails song-force on yest artist rule for {2}. (diff zone={3}, actual={4})", _setSongList1[_sf_songs[xa].num].AllArtistString, _setSongList1[_sf_songs[xa].num].SongTitle,_setSongList1[_sf_songs[xa].num].songArtist[l], z_base_time_difference, _xartist[index3].YestArtist);
                        }
                    }
                }
            } while (xa != _sf_songs.Length - 1 && xf != 0.0);

            // After the loop, xf is 0 only if the last candidate tried passed every check.
            if (xf == 0.0)
            {
                _logger.Trace("it would appear that song ID {0} [{1}/{2}] passes song-force song tests so is forced in!", _sf_songs[xa].num, _setSongList1[_sf_songs[xa].num].AllArtistString, _setSongList1[_sf_songs[xa].num].SongTitle);
                xsuccess = _sf_songs[xa].num;
                // Resets the spacer so at least five more slots pass before song force runs again.
                _sf_spacer = 0;
                return true;
            }

            _logger.Trace("  >>  it would appear that NO songs passed the SONG-FORCE tests... oh well...");
            return false;
        }

        // ReSharper disable once InconsistentNaming
        private void Reset_Ignore_Flags()
        {
            // Clears the ignore_temp flags set by Check_IsCharacteristicOK2Play, so each
            // SchedulingMainLoop call starts with every characteristic checked.
            try
            {
                if (_xattrib.GetLength(0) > 0)
                {
                    for (int i = _xattrib.GetLowerBound(0); i <= _xattrib.GetUpperBound(0); i++)
                    {
                        _xattrib[i].ignore_temp = false;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                _logger.Error(ex);
            }
        }
        // ReSharper disable once InconsistentNaming
        private bool SchedulingMainLoop()
        {
            // Finds one song for the current slot, loosening the rules in steps. The outer loop
            // runs xdown at 99, 89, ... 9, and for each step xloop3 takes xdown and xdown - 5.
            // Each of those values rebuilds the flags, tries song force at 99 only, then searches
            // the candidates. When nothing is found and xdown is below 85, set-list rules are
            // broken one at a time and the same xdown is tried again. Returns false after every
            // step fails.
            Reset_Ignore_Flags();
            // The multipliers start at 100 percent for every slot; the relax steps can only lower
            // them within one call.
            z_yesterday_artist_rule_multiplyer = 100.0;
            z_yesterday_song_rule_multiplyer = 100.0;
            z_last_play_song_rule_multiplyer = 100.0;
            int xdown = 99;
            int xbroken;
            do {
                // A list's rule is active unless its amount is 0. Breakability is reset from the
                // channel setting at each xdown step.
                for (int k = 0; k <= 3; k++) {
                    bRuleThisTime[k] = true;
                    if (iRuleAmount[k] == 0) {
                        bRuleThisTime[k] = false;
                    }

                    bRuleBreakable[k] = bRuleForce[k];
                }

                xbroken = 4;
                do {
                    try {
                        if (_xattrib.GetLength(0) > 0) {
                            int lowBound = _xattrib.GetLowerBound(0);
                            int highBound = _xattrib.GetUpperBound(0);
                            for (int loop0 = lowBound; loop0 <= highBound; loop0++) {
                                _xattrib[loop0].OK2Play = true;
                                // A characteristic is blocked when its list is active and its
                                // consecutive Counter has reached the list's amount. Example: an
                                // amount of 2 blocks a characteristic after two scheduled songs in
                                // a row have carried it.
                                if (_xattrib[loop0].Cat > 0 && bRuleThisTime[_xattrib[loop0].Cat - 1] && _xattrib[loop0].Counter >= iRuleAmount[_xattrib[loop0].Cat - 1])
                                {
                                    _xattrib[loop0].OK2Play = false;
                                }
                            }
                        }
                    }
                    catch (IndexOutOfRangeException ex) {
                        _logger.Error(ex, "Error setting OK2Play on xattrib array");
                        _logger.Error(JsonConvert.SerializeObject(_xattrib));
                    }
                    xloop3 = xdown;
                    // xloop3 takes two values for each xdown, for example 99 and then 94.
                    do {
                        SetOK2PlaysBaseSettings();
                        xg = 0;
                        xl1 = 0;
                        xl2 = 0;
                        // Song force is tried only at the strictest percentage, and a success ends
                        // the slot at once.
                        if (_songforce && xloop3 == 99 && song_force_handling()) {
                            return true;
                        }

                        _logger.Trace("Checking how many songs are applicable to play");
                        FindApplicableSongs();
                        _logger.Trace($"xsslorder length is {xsslorder.GetLength(0)}");

                        switch (xsslorder.GetLength(0))
                        {
                            case -1:
                                {
                                    _logger.Debug("Scheduler: Unexpected, but the order list hasn't been setup");
                                    RelaxLastPlayRules();
                                    break;
                                }
                            // With no candidates, the rule multipliers may be lowered and the next
                            // percentage is tried.
                            case 0:
                                {
                                    _logger.Debug("Scheduler: No songs were found to play");
                                    RelaxLastPlayRules();
                                    break;
                                }
                            case 1:
                                {
                                    // A single candidate is taken without building the work list.
                                    xsuccess = xsslorder[0];
                                    _logger.Debug("Scheduler: One song was found to play, skipping further refinement of the list");
                                    return true;
                                }
                            default:
                                {
                                    _logger.Debug($"Scheduler: Found {xsslorder.GetLength(0)} songs applicable to play");

                                    // Builds the scored work items and sorts xsslorder; that needs
                                    // at least two candidates, which this case guarantees.
                                    Schedule_Work_List_Builder();

                                    xa = 0;
                                    
                                    // Protects us against possibly getting an empty list after scheduling work
                                    try {                                       
                                        if(_xwork.GetLength(0) <= 0) {
                                            _logger.Error("No work was found in the scheduler work list, this isn't correct!");
                                            return false;   
                                        }
                                    }
                                    catch(Exception) {
                                        return false;
                                    }

                                    // The overdue pass runs only when the best candidate is
                                    // overdue, and only for work items at least one slot overdue.
                                    // When it finds nothing, or the best candidate is not overdue,
                                    // the any-score pass follows.
                                    if (_setSongList1[xsslorder[0]].songScore > 0.0) {
                                        int workLowerBound = _xwork.GetLowerBound(0);
                                        int workUpperBound = _xwork.GetUpperBound(0);
                                        
                                        for (int workListIdx = workLowerBound; workListIdx <= workUpperBound; workListIdx++) {
                                            if (_xwork[workListIdx].Score >= 1.0 && Try2Schedule_from_WorkList_Overdue_Songs(workListIdx)) {
                                                return true;
                                            }
                                        }
                                    }

                                    int loopTo3 = _xwork.GetUpperBound(0);
                                    // In the any-score pass, the first work item in score order
                                    // that has any OK matching song wins.
                                    for (int i = _xwork.GetLowerBound(0); i <= loopTo3; i++) {
                                        if (Try2Schedule_from_WorkList_AnyScore_(i)) {
                                            return true;
                                        }
                                    }

                                    break;
                                }
                        }
                        xloop3 -= 5;
                    } while (xloop3 > xdown - 10);
                    // Breaking rules: from xdown 79 down, the highest-numbered list that is still
                    // breakable and has a nonzero amount is switched off, and the same xdown is
                    // tried again. Below 25, any remaining active breakable list is tried as well.
                    xbroken = -1;
                    if (xdown < 85) {
                        xb_iterator = 0;
                        while (xb_iterator <= 3) {
                            if (bRuleBreakable[xb_iterator] && iRuleAmount[xb_iterator] > 0) {
                                xbroken = xb_iterator;
                            }

                            xb_iterator++;
                        }

                        if (xbroken >= 0 && xbroken <= 3) {
                            bRuleThisTime[xbroken] = false;
                            bRuleBreakable[xbroken] = false;
                        }
                    }

                    if (xdown < 25 && xbroken == -1) {
                        xb_iterator = 0;
                        while (xb_iterator <= 3) {
                            if (bRuleThisTime[xb_iterator] && bRuleBreakable[xb_iterator]) {
                                xbroken = xb_iterator;
                            }

                            xb_iterator++;
                        }

                        if (xbroken >= 0 && xbroken <= 3) {
                            bRuleThisTime[xbroken] = false;
                            bRuleBreakable[xbroken] = false;
                        }
                    }

                } while (xbroken != -1);

                // Each failed step lowers the base percentage by 10.
                xdown -= 10;

            } while (xdown >= 1);

            return false;
        }

        // ReSharper disable once InconsistentNaming
        private bool CheckOK2Play_ForSong(int songIndex)
        {
            // Runs the checks roughly in order of cost and returns at the first failure. A song
            // passes only if it is in the channel and OK for its priority level, artists, title,
            // characteristics and the three time-of-day rules.
            if (_setSongList1[songIndex] == null) {
                return false;
            }

            if (!_setSongList1[songIndex].FeaturesInChannel) {
                return false;
            }

            // Clamps Priority so it stays a valid index into the 50 levels.
            if (_setSongList1[songIndex].Priority > 49) {
                _setSongList1[songIndex].Priority = 49;
            }

            if (!_xpriority[_setSongList1[songIndex].Priority].OK2Play) {
                return false;
            }

            if (!Check_IsArtistOK2Play(songIndex)) {
                return false;
            }

            if (!Check_IsTitleOK2Play(songIndex)) {
                return false;
            }

            if (!Check_IsCharacteristicOK2Play(songIndex)) {
                return false;
            }

            if (!SetOK_CheckRule_YesterdaySongRule(songIndex)) {
                return false;

            }

            if (!SetOK_CheckRule_YesterdayArtistRule(songIndex)) {
                return false;
            }

            if (!SetOK_CheckRule_AnySongPlayRule(songIndex)) {
                return false;
            }

            _logger.Trace($"$$$$$$$$$$$$$  Song {songIndex} IS OK TO PLAY!!!! [{_setSongList1[songIndex].SongTitle}/{_setSongList1[songIndex].AllArtistString}]");
            return true;
        }

        // ReSharper disable once InconsistentNaming
        private void FindApplicableSongs()
        {
            // Checks every song again for the current percentage and stores the result in OK2Play,
            // which the work-list searches test again. Then replaces xsslorder with the indices of
            // the songs that passed.
            _logger.Trace("Finding songs which are applicable to play and adding them to the xsslorder array");
            var applicableSongList = new List<int>();
            int loopTo = _setSongList1.GetUpperBound(0);

            for (int songIndex = _setSongList1.GetLowerBound(0); songIndex <= loopTo; songIndex++) {
                _setSongList1[songIndex].OK2Play = CheckOK2Play_ForSong(songIndex);
                if (_setSongList1[songIndex].OK2Play) {
                    applicableSongList.Add(songIndex);
                }
            }

            try {
                xsslorder = applicableSongList.ToArray();
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }

            _logger.Trace("{xsslorder.GetLength(0)} song(s) found to be OK to play");
        }

        /// <summary>
        /// If the number of songs to play is zero a number of rules are applied
        /// to reduce the scrutiny that last played songs are subject to during scheduling
        /// </summary>
        private void RelaxLastPlayRules()
        {
            _logger.Debug("Scheduler: Relaxing scheduling rules to widen the list of songs to play");
            // When xl1 * 100 exceeds the allowed percent, the multiplier falls to percent / (xl1 *
            // 100) * 100. Example: xl1 1 and 20 percent give 20, so later windows are a fifth as
            // wide. The multiplier only decreases here until SchedulingMainLoop resets it.
            if (_lastPlaySongRuleOn) {
                if (Convert.ToSingle(xl1 * 100) > z_last_play_song_rule_PERCENT) {
                    xm = z_last_play_song_rule_PERCENT / (double)(xl1 * 100) * 100.0;
                    if (z_last_play_song_rule_multiplyer > xm) {
                        z_last_play_song_rule_multiplyer = xm;
                    }
                }

                _logger.Debug(string.Format("Scheduler: Last Play Song rule, now {0}", z_last_play_song_rule_multiplyer));
            }

            if (z_yesterday_song_rule_on) {
                // The yesterday-song multiplier is lowered the same way, using xl2.
                if (Convert.ToSingle(xl2 * 100) > z_yesterday_song_rule_PERCENT) {
                    xm = z_yesterday_song_rule_PERCENT / (double)(xl2 * 100) * 100.0;
                    if (z_yesterday_song_rule_multiplyer > xm) {
                        z_yesterday_song_rule_multiplyer = xm;
                    }
                }

                _logger.Debug(string.Format("Scheduler: Yesterday Song rule, now {0}", z_yesterday_song_rule_multiplyer));
            }
        }

        /// <summary>
        /// Moves all state forward by one slot for the chosen song: history, ranks, minutes, the
        /// artist, title, priority and characteristic counters, the recent playlist and the clock.
        /// A value of -1, from a queued id missing from the list, moves only the clock forward, by
        /// the average song length.
        /// </summary>
        private void Success_So_UpdateArrays(int songIndex)
        {
            _logger.Debug("Scheduler: Song at index {0} has been scheduled, updating arrays", songIndex);
            if(songIndex == -1)
            {
                z_time_were_at = z_time_were_at.AddSeconds(avg_song_length * 60.0);
                return;
            }

            if(songIndex >= 0 && songIndex <= _setSongList1.GetUpperBound(0))
            {
                // songLength is in seconds here: ages use minutes and the clock uses seconds.
                double dSongMinutes = _setSongList1[songIndex].songLength / 60.0;
                _setSongList1[songIndex].AddHistory(z_time_were_at);
                _sf_spacer++;

                // Every song moves one slot further back, and then the chosen one is reset to 0.
                foreach (Song song in _setSongList1) {
                    song.LastPlayed = song.LastPlayed + 1.0;
                    song.MinsAgoLastPlayed = song.MinsAgoLastPlayed + dSongMinutes;

                }

                _setSongList1[songIndex].LastPlayed = 0.0;
                _setSongList1[songIndex].MinsAgoLastPlayed = 0.0;
                foreach (Playlist playlist in _x48Hours) {
                    playlist.Mins = playlist.Mins + dSongMinutes;
                }

                int _xbCounter;
                if (Enumerable.Any(_setSongList1[songIndex].Artists)) {
                    foreach (string str1 in _setSongList1[songIndex].Artists) {
                        _xbCounter = FindOrAddArtist(str1);
                        if (_xbCounter != -1) {
                            // Set to -1 before the loop below adds one to every artist, so the
                            // chosen artists end at 0 and all others grow by one.
                            _xartist[_xbCounter].WhenPlayed = -1.0;
                            _xartist[_xbCounter].AddHistory(z_time_were_at);
                        }
                    }
                }
               
                foreach (Artist artist in _xartist) {
                    artist.WhenPlayed++;
                }

                if (!string.IsNullOrEmpty(_setSongList1[songIndex].SongTitle)) {
                    int titleIndex = FindOrAddTitle(_setSongList1[songIndex].SongTitle);
                    if (titleIndex != -1) {
                        _xtitle[titleIndex].WhenPlayed = -1.0;
                    }
                }

                foreach (Title title in _xtitle) {
                    title.WhenPlayed++;
                }

                _xpriority[_setSongList1[songIndex].Priority].WhenPlayed = -1.0;
                foreach (Priority x in _xpriority) {
                    x.WhenPlayed++;
                }

                // Consecutive counts: each characteristic of the chosen song grows by one, and all
                // others drop to 0. Example: a characteristic on three scheduled songs in a row
                // reaches 3, then returns to 0 after one song without it.
                foreach (KeyValuePair<Guid, int> XACls in _xac.ToList()) {
                    bool _tf = false;
                    foreach (Characteristic cat in _setSongList1[songIndex].iSongCategory) {
                        if (XACls.Key == cat.Num) {
                            _tf = true;
                        }
                    }
                    if (_tf) {
                        _xac[XACls.Key]++;
                    }else {
                        _xac[XACls.Key] = 0;
                    }
                }

                int fudge;
                for (int i = 0; i < _xattrib.Length; i++) {
                    bool _tf = false;
                    foreach (Characteristic cat in _setSongList1[songIndex].iSongCategory) {
                        Guid is1 = _xattrib[i].Num;
                        if (is1.Equals(cat.Num)) {
                            _tf = true;
                        }
                    }
                    // Matching entries in _xattrib follow the same rule. Their WhenPlayed is set
                    // to 0 and then shares the increment below, so they end at 1 rather than 0.
                    if (_tf) {
                        Attribute xattrib = _xattrib[i];
                        fudge = xattrib.Counter;
                        xattrib.Counter = fudge + 1;

                        _xattrib[i].WhenPlayed = 0.0;
                    } else {
                        _xattrib[i].Counter = 0;
                    }


                    _xattrib[i].WhenPlayed++;
                }

                // The playlist entry is stamped with the clock before the clock moves forward by
                // the song's length.
                AddNewPlaylistEvent(songIndex);

                try {
                    // AddSeconds throws only when the result leaves the DateTime range; this is
                    // logged and the clock stays where it is.
                    z_time_were_at = z_time_were_at.AddSeconds(_setSongList1[songIndex].songLength);
                }
                catch(ArgumentOutOfRangeException ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Runs one scheduling session. It counts the in-channel songs, stops with an error event
        /// when there is nothing to schedule, rebuilds the counters with SetUpBaseArrays, then
        /// fills each slot. Example: ScheduleCount 10 with 3 queued ids gives 13 slots. The first 3
        /// replay the queued songs to update the counters without events, and the next 10 are
        /// picked and raised through SongScheduled.
        /// </summary>
        private void RunTheScheduler()
        {
            SchedulingMessageEvent?.Invoke("Started Scheduling");

            _logger.Debug("Scheduler: RunTheScheduler for zone {0}", ZoneID);
         
            // ReSharper disable once PossibleNullReferenceException
            if (_setSongList1 == null || !_setSongList1.Any()) {
                _logger.Error("Scheduler: Could not find any songs for zone {0}", ZoneID);
                return;
            }

            songs_in_channel = 0;
            for (int i = 0; i <= _setSongList1.GetUpperBound(0); i++) {
                if (_setSongList1[i].FeaturesInChannel) {
                    songs_in_channel++;
                    // song_in_Ch1 ends as the last in-channel index and song_in_Ch2 as the one
                    // before it; the one-song and two-song shortcuts use them.
                    song_in_Ch2 = song_in_Ch1;
                    song_in_Ch1 = i;
                }
            }

            if (iNumberOfTracksToSchedule == 0) {
                _logger.Fatal("Scheduler could not find any tracks in the database to schedule, quitting");
                SchedulingError?.Invoke(this, new ScheduledErrorEventArgs(7, "No songs have been found to schedule"));
                SchedulingMessageEvent?.Invoke("No songs have been found to schedule");
                SchedulingFinished?.Invoke(this, new EventArgs());
                return;
            }

            if (songs_in_channel == 0) {
                _logger.Fatal("Scheduler could not find any tracks in the channel to schedule, quitting");
                SchedulingError?.Invoke(this, new ScheduledErrorEventArgs(8, "No songs have been found in the channel to schedule"));
                SchedulingMessageEvent?.Invoke("No songs have been found in the channel to schedule");
                SchedulingFinished?.Invoke(this, new EventArgs());
                return;
            }

            // The queued ids are added as extra slots at the front, so the loop below covers both
            // replayed and new songs.
            iNumberOfTracksToSchedule += iAlreadyQueuedIDs.Count();

            bRuleThisTime[0] = bRuleForce[0];
            bRuleThisTime[1] = bRuleForce[1];
            bRuleThisTime[2] = bRuleForce[2];
            bRuleThisTime[3] = bRuleForce[3];

            // The counters are rebuilt from the current list and clock at every run, after the
            // rule flags have been copied from the channel setting.
            SetUpBaseArrays();

            _logger.Info($"Scheduler: About to start scheduling {_originalTracksToSchedule} songs");
            int schedulingPosition = 0;

            // We schedule each song-slot one by one until we get to the target
            while (schedulingPosition <= iNumberOfTracksToSchedule - 1) {
                // The first slots, as many as there are queued ids, are replays.
                bAlreadyQueued = (schedulingPosition <= iAlreadyQueuedIDs.GetUpperBound(0));
                
                if (!bAlreadyQueued) { 
                    _logger.Debug("Scheduler: Scheduling track for zone {0}", ZoneID);
                }
                
                // The rule flags are restored for each slot, because SchedulingMainLoop may have
                // broken some for the previous slot.
                bRuleThisTime[0] = bRuleForce[0];
                bRuleThisTime[1] = bRuleForce[1];
                bRuleThisTime[2] = bRuleForce[2];
                bRuleThisTime[3] = bRuleForce[3];               

                bool scheduleSuccess;
                if (bAlreadyQueued) {                    
                    // A queued id that is not found gives -1, which Success_So_UpdateArrays treats
                    // as a clock-only step.
                    xsuccess = Array.FindIndex(_setSongList1, (Song x)=>x.SongId == iAlreadyQueuedIDs[schedulingPosition]);
                    scheduleSuccess = true;
                }
                else {
                    switch (songs_in_channel) // how many in playlist?
                    {
                        case 1: // one, so we don't waste effort
                        {
                            xsuccess = song_in_Ch1 ;
                            scheduleSuccess = true;
                            break;
                        }
                         case 2: // two... still not worth effort with pretty flowchart so just do it
                        {
                            xsuccess =  song_in_Ch1 ;
                            // With two songs, the one with the larger LastPlayed, which was played
                            // longer ago, is taken.
                            if (_setSongList1[song_in_Ch1].LastPlayed < _setSongList1[song_in_Ch2].LastPlayed) {
                                xsuccess = song_in_Ch2;
                            }

                            scheduleSuccess = true;
                            break;
                        }
                        default:
                        {
                            scheduleSuccess = SchedulingMainLoop();
                            break;
                        }
                    }
                }               

                // A failed slot updates nothing and raises no event. The position still advances,
                // so fewer songs than requested can come out.
                if (scheduleSuccess) {
                    try {
                        Success_So_UpdateArrays(xsuccess);
                    }
                    catch (Exception ex) {
                        _logger.Fatal(ex);
                    }

                    if (!bAlreadyQueued) {
                        SongScheduled?.Invoke(this, new SongScheduledEventArgs(_setSongList1[xsuccess].SongId));
                    }
                }

                int e = schedulingPosition;
                schedulingPosition = e + 1;
            }

            bIsScheduling = false;
            SchedulingFinished?.Invoke(this, new EventArgs());
            SchedulingMessageEvent?.Invoke("Scheduling finished");
        }

        /// <summary>
        /// Setting the channel stores it on the connector and loads its rules. If a song list
        /// already exists, it is refreshed against the new channel's songs, sorted most recent
        /// first and renumbered 1..N. On the first set the list is empty, so only the rules load,
        /// and InitialDataLoad builds the list later.
        /// </summary>
        public Guid ChannelId
        {
            get
            {
                return _channelId;
            }
            set
            {
                _logger.Debug("Scheduler - channel Id has been set to {0}", value);
                _channelId = value;
                _data.ChannelId = _channelId;

                LoadSetConfiguration(_channelId);

                // ReSharper disable once PossibleNullReferenceException
                if (_setSongList1 != null && _setSongList1.Any()) {
                    Get_Songs_In_Channel();
                    if (SongsInChannel == null) {
                        return;
                    }
                    
                    _data.SongsInChannel = SongsInChannel;
                    _setSongList1 = _data.Refresh_Song_List(_setSongList1.ToList()).ToArray();

                    if (_setSongList1 == null) {
                        return;
                    }

                    sortSongArray();
                    for (int i = _setSongList1.GetLowerBound(0); i <= _setSongList1.GetUpperBound(0); i++) {
                        _setSongList1[i].LastPlayed = i + 1;
                    }
                }
                else {
                    _logger.Debug("Scheduler: There were no songs to schedule, quitting");
                }
            }
        }

        /// <summary>
        /// The start of the simulated clock. It is read by Load48HourHistory, which runs only while
        /// the song list is empty, so on later runs the clock continues from where the last run
        /// left it.
        /// </summary>
        public DateTime ScheduleBaseDateTime { get; set; }
       
        /// <summary>
        /// The getter returns the working count, which a run enlarges by the queued count. The
        /// setter also records the requested count for logging.
        /// </summary>
        public int ScheduleCount
        {
            get
            {
                return iNumberOfTracksToSchedule;
            }
            set
            {
                iNumberOfTracksToSchedule = value;
                _originalTracksToSchedule = value;
            }
        }

        /// <summary>
        /// Write-only. RunTheScheduler reads the copied array on every run, so it must be set
        /// before Schedule is called.
        /// </summary>
        public List<Guid> ExistingSongList
        {
            set
            {
                iAlreadyQueuedIDs = value.ToArray();
            }
        }

        /// <summary>
        /// The rule properties below read and write the fields directly. LoadSetConfiguration sets
        /// them from the channel, and Setup_Rules may clamp them at the start of each run.
        /// </summary>
        public bool Rule_LastPlaySong_Active
        {
            get
            {
                return _lastPlaySongRuleOn;
            }
            set
            {
                _lastPlaySongRuleOn = value;
            }
        }

        public int Rule_LastPlaySong_Days
        {
            get
            {
                return _lastPlaySongRuleDays;
            }
            set
            {
                _lastPlaySongRuleDays = value;
            }
        }

        public int Rule_LastPlaySong_Minutes
        {
            get
            {
                return z_last_play_song_rule_mins;
            }
            set
            {
                z_last_play_song_rule_mins = value;
            }
        }

        public bool Rule_YesterdayArtist_On
        {
            get
            {
                return z_yesterday_artist_rule_on;
            }
            set
            {
                z_yesterday_artist_rule_on = value;
            }
        }

        public int Rule_YesterdayArtist_Minutes
        {
            get
            {
                return z_yesterday_artist_rule_mins;
            }
            set
            {
                z_yesterday_artist_rule_mins = value;
            }
        }

        public bool Rule_YesterdaySong_On
        {
            get
            {
                return z_yesterday_song_rule_on;
            }
            set
            {
                z_yesterday_song_rule_on = value;
            }
        }

        public int Rule_YesterdaySong_Minutes
        {
            get
            {
                return z_yesterday_song_rule_mins;
            }
            set
            {
                z_yesterday_song_rule_mins = value;
            }
        }

        /// <summary>
        /// Starts a run without blocking. It checks for a channel and for a session already
        /// running, raises SchedulingStarted, then runs ScheduleInternal on a new thread. Problems
        /// found here raise SchedulingError and SchedulingFinished on the calling thread.
        /// </summary>
        public void Schedule()
        {
            if (_channelId.Equals(Guid.Empty)) {
                _logger.Fatal("Scheduler: Started, but no channel was passed by the calling application");
                SchedulingError?.Invoke(this, new ScheduledErrorEventArgs(1, "No channel has been selected"));
                bIsScheduling = false;
                SchedulingFinished?.Invoke(this, new EventArgs());
                return;
            }

            if (bIsScheduling) {
                _logger.Fatal("Scheduler: Unable to schedule because the scheduler is already running");
                SchedulingError?.Invoke(this, new ScheduledErrorEventArgs(4, "Already scheduling"));
                SchedulingFinished?.Invoke(this, new EventArgs());
                return;
            }
            // Set before the thread starts, so a second call made in the meantime is refused.
            bIsScheduling = true;
            SchedulingStarted?.Invoke(this, EventArgs.Empty);

            _runningThread = new Thread(ScheduleInternal);
            // Runs at below-normal priority. IsBackground false keeps the process alive until the
            // run ends.
            _runningThread.Priority = ThreadPriority.BelowNormal;
            _runningThread.IsBackground = false;
            try {
                _runningThread.Start();
            }
            catch (Exception ex) {
                _logger.Error(ex);
                SchedulingError?.Invoke(this, new ScheduledErrorEventArgs(25, "Could not start thread"));
                SchedulingFinished?.Invoke(this, new EventArgs());
                bIsScheduling = false;
            }
        }

        #endregion

        #region Public routines (not normally called, or not intended to be)
        /// <summary>
        /// The connection string comes from the application settings. Called once, from
        /// SetupSchedulerData, before any load.
        /// </summary>
        private void ConfigureDbConnector()
        {
            _data.ConnectionString = Properties.Settings.Default.Database_Connection_String;
            _data.ZoneId = ZoneID;
        }

        /// <summary>
        /// Loads song history into AllSongHistory synchronously. An ArgumentNullException is logged
        /// and the previous value is kept.
        /// </summary>
        private void CacheAllHistory()
        {
            _logger.Trace("Cache song history from last {0} days", SONG_HISTORY_DAYS);
            try {
                AllSongHistory = _data.Cache_History(SONG_HISTORY_DAYS);
            }
            catch (ArgumentNullException) {
                _logger.Error("There were no history records found for this playout channel");
            }

            _logger.Trace("Finished caching history");
        }

        /// <summary>
        /// Appends the scheduled song to the recent playlist at the current clock with age 0,
        /// fetching its characteristic ids from the database, so later slots in the same run see it
        /// as history.
        /// </summary>
        private void AddNewPlaylistEvent(int songIndex)
        {
            Playlist NewPlaylistSong = new Playlist();
            NewPlaylistSong.Datetime = z_time_were_at;
            NewPlaylistSong.Song = _setSongList1[songIndex].SongId;
            NewPlaylistSong.Title = _setSongList1[songIndex].SongTitle;
            NewPlaylistSong.Mins = 0.0;
            NewPlaylistSong.AddArtist(_setSongList1[songIndex].Artists);
            List<Guid> _songAttribs = _data.GetAllSongCharacteristicsIds(NewPlaylistSong.Song);           
            if (_songAttribs != null)
            {
                NewPlaylistSong.AddAttribute(_songAttribs);
            }
            _x48Hours.Add(NewPlaylistSong);
        }

        /// <summary>
        /// Sets avg_song_length and xtempd from the song list, starts the clock, loads the recent
        /// playlist entries and merges them into AllSongHistory.
        /// </summary>
        private void Load48HourHistory()
        {
            if (_setSongList1 == null) {
                return;
            }

            if (!_setSongList1.Any()) {
                return;
            }

            double totalPlaylistLength = 0;

            // ReSharper disable once PossibleNullReferenceException
            foreach (var song in _setSongList1) {
                try {
                    if (song == null) {
                        continue;
                    }
                    // Each song counts for at least 60 seconds. Example: songs of 30 and 240
                    // seconds total 300, an average of 150 seconds, so avg_song_length is 2.5
                    // minutes.
                    totalPlaylistLength += song.songLength > 60 ? song.songLength : 60;
                }
                catch (Exception ex) {
                    _logger.Error(ex);
                }
            }

            // xtempd carries the total length in seconds to Setup_Rules and Calculate_48hour_diff.
            xtempd = totalPlaylistLength;
            TimeSpan ts = new TimeSpan();
            try {
                ts = TimeSpan.FromSeconds(totalPlaylistLength / _setSongList1.Count());

                avg_song_length = ts.TotalMinutes;
            }
            catch (ArgumentException ex) {
                _logger.Error(ex, "Unable to set average track duration");
                avg_song_length = 3.0;
            }
            catch (OverflowException ex) {
                _logger.Error(ex, "Unable to set average track duration");
                avg_song_length = 3.0;
            }

            z_time_were_at = ScheduleBaseDateTime;
           
            try {
                // Add song characteristics from database object after this process runs, making sure they are there before the 48 hour history is retrieved
                _data.SongAttributes = AllSongAttributes;            
            }
            catch (Exception) {
                _logger.Error("Unable to set the song attributes for the playlist history");
            }
            try {
                // A failure here leaves _x48Hours unchanged and skips the history merge below.
                _x48Hours = _data.Get_Recent_Playlist(7, z_time_were_at);
            }
            catch (ArgumentNullException ex) {
                _logger.Error("There were no playlist history items found");
                _logger.Error(ex);
                return;
            }
            catch (Exception ex) {
                _logger.Error("There were no playlist history items found");
                _logger.Error(ex);
                return;
            }

            // Set up song history for the period we are reviewing
            try {
                // Each recent entry becomes a SongPlay in AllSongHistory. The catch also covers
                // AllSongHistory being null after a failed cache load.
                foreach (Playlist song in _x48Hours) {
                    if (AllSongHistory.ContainsKey(song.Song)) {
                        List<SongPlay> songHistoryList = AllSongHistory[song.Song];
                        songHistoryList.Add(new SongPlay(song.Song, song.Datetime));

                        AllSongHistory[song.Song] = songHistoryList;
                    }
                    else {
                        AllSongHistory.Add(song.Song, new List<SongPlay> { new SongPlay(song.Song, song.Datetime) });
                    }
                }
            }
            catch (Exception) {
                _logger.Error("Unable to build the song history array");
            }
        }
        
        /// <summary>
        /// Loads the attribute cache synchronously; a failure is logged and the field keeps its
        /// previous value.
        /// </summary>
        private void CacheAllSongAttributes()
        {
            try {
                AllSongAttributes = _data.Cache_Song_Attributes_v2();
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Appends artist history. When there is none, this is logged and scheduling continues
        /// without it.
        /// </summary>
        private void Cache_Artist_History()
        {
            //It's not the end of the world if there isn't any history for artists
            try {
                AllArtistHistory.AddRange(_data.Cache_Artist_History(ARTIST_HISTORY_DAYS));
            }
            catch (ArgumentNullException) {
                _logger.Error("There were no history items for artists");
            }
        }

        /// <summary>
        /// Rebuilds _xattrib from the loaded characteristic rows, one entry per row in list order,
        /// and registers each id in _dictAttributes. ListNumber becomes Cat, the set list used as
        /// Cat - 1. A repeated id makes Dictionary.Add throw and ends the loop, which faults the
        /// setup task.
        /// </summary>
        private void Cache_All_Characteristics_v2(IEnumerable<category> characteristics)
        {
            AllCharacteristics.AddRange(characteristics);
            var xattribCount = 0;
            Array.Resize(ref _xattrib, AllCharacteristics.Count);

            foreach (category charac in AllCharacteristics) {
                _dictAttributes.Add(charac.Id, xattribCount);
                _xattrib[xattribCount] = new Attribute {
                    Cat = charac.ListNumber,
                    Num = charac.Id,
                    Name = charac.Name,
                    Tally = 0,
                    WhenPlayed = 5e+06,
                    ThisSong = false,
                    OK2Play = true,
                    FeaturesInChannel = false
                };

                // Each characteristic also gets a consecutive-count entry in _xac, starting at 0.
                if (!FindOrAddXac(charac.Id).Equals(-1))
                {
                    _xattrib[xattribCount].Counter = _xac[charac.Id];
                }

                xattribCount++;
              
                // Thread.Sleep(0) yields the rest of the time slice to other ready threads after
                // each row.
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Synchronous form of the characteristic load: it builds the same array, but fetches the
        /// rows itself and logs a missing result.
        /// </summary>
        private void Cache_All_Characteristics()
        {
            //It's not the end of the world if there isn't any characteristics...
            try {
                AllCharacteristics.AddRange(_data.Cache_All_Characteristics());
            }
            catch (ArgumentNullException) {
                _logger.Error("There were no characteristics");
            }

            var xattribCount = 0;
            Array.Resize(ref _xattrib, AllCharacteristics.Count);

            foreach (category charac in AllCharacteristics) {
                _dictAttributes.Add(charac.Id, xattribCount);
                _xattrib[xattribCount] = new Attribute {
                    Cat = charac.ListNumber,
                    Num = charac.Id,
                    Name = charac.Name,
                    Tally = 0,
                    WhenPlayed = 5e+006,
                    ThisSong = false,
                    OK2Play = true,
                    FeaturesInChannel = false
                };

                if (!FindOrAddXac(charac.Id).Equals(-1))
                {
                    _xattrib[xattribCount].Counter = _xac[charac.Id];
                }

                xattribCount++;

                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Stores the artist history on the connector before asking it for the artist list. Then
        /// indexes the names in _dictArtists if that is still empty; a repeated name is logged and
        /// keeps its first index.
        /// </summary>
        private void Cache_All_Artists_v2(IEnumerable<ArtistPlay> artistPlays)
        {
            AllArtistHistory.AddRange(artistPlays);
            _data.ArtistHistory = AllArtistHistory;

            try {
                _xartist = _data.Cache_Artists().ToArray();
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }

            // Make this lookup easier for listendata
            if (_dictArtists.Count == 0) {
                for (int i = 0; i <= _xartist.GetUpperBound(0); i++) {
                    try {
                        _dictArtists.Add(_xartist[i].Name, i);
                    }
                    catch (Exception ex) {
                        _logger.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronous form that uses whatever AllArtistHistory already holds.
        /// </summary>
        private void Cache_All_Artists()
        {
            _data.ArtistHistory = AllArtistHistory;
            try {
                _xartist = _data.Cache_Artists().ToArray();
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }


            // Make this lookup easier for listendata
            if (_dictArtists.Count == 0) {
                for (int i = 0; i <= _xartist.GetUpperBound(0); i++) {
                    try {
                        _dictArtists.Add(_xartist[i].Name, i);
                    }
                    catch (Exception ex) {
                        _logger.Error(ex);
                    }
                }
            }
        }

        // ReSharper disable once InconsistentNaming
        private string GetCategoryName(Guid categoryId)
        {
            // Returns the name of the first cached characteristic with this id, or null when none
            // matches.
            try {
                return Enumerable.Select(Enumerable.Where(AllCharacteristics, c => c.Id == categoryId), s => s.Name).FirstOrDefault();
            }
            catch (ArgumentNullException ex) {
                _logger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Most recent play first, so the renumbering that follows gives the most recent song
        /// LastPlayed 1.
        /// </summary>
        private void sortSongArray()
        {
            SongComparer icomSortBySong = new SongComparer(enuSortOrder.Desc);
            try {
                Array.Sort(_setSongList1, icomSortBySong);
            }
            catch (Exception ex) {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Clears the old set before asking the connector. On failure the emptied set remains; a
        /// null result is stored as is.
        /// </summary>
        private void Get_Songs_In_Channel()
        {
            _logger.Debug("Scheduler: Getting list of songs in the playlist");
            SongsInChannel.Clear();
            try {
                SongsInChannel = _data.Get_Songs_In_Channel(_channelId);
            }
            catch (Exception) {
                _logger.Error("No songs found in channel");
            }

            if (SongsInChannel == null) {
                return;
            }

            // Find the number of elements in the SongsInChannel data table
            _logger.Debug(string.Format("Scheduler: There were {0} songs found in the playlist", SongsInChannel.Count));
        }

        /// <summary>
        /// Passes history, channel songs and attributes to the connector, which builds the song
        /// list. The list is then sorted most recent first and numbered 1..N, and an unset track
        /// count defaults to the song count minus one.
        /// </summary>
        private void buildSongList()
        {
            SchedulingMessageEvent?.Invoke("Finding songs");

            try {
                _data.SongHistory = AllSongHistory;
            }
            catch (Exception) {
                _logger.Error("Unable to pass song history to build the song list");
            }

            try {
                _data.SongsInChannel = SongsInChannel;
            }
            catch (Exception) {
                _logger.Error("Unable to pass the list of songs to build the song list");
            }

            try {
                _data.SongAttributes = AllSongAttributes;
            }
            catch (Exception) {
                _logger.Error("Unable to pass the list of charactersitics to build the song list");
            }

            try {
                _setSongList1 = _data.Build_Song_List().ToArray();
                _logger.Debug("There were {0} songs found In the database, And {1} are valid For this channel", Convert.ToString(_setSongList1.Count()), SongsInChannel.Count);

                sortSongArray();

                for (int i = _setSongList1.GetLowerBound(0); i <= _setSongList1.GetUpperBound(0); i++) {
                    _setSongList1[i].LastPlayed = i + 1;
                }

                if (iNumberOfTracksToSchedule == 0) {
                    iNumberOfTracksToSchedule = _setSongList1.Count() - 1;
                }
            }
            catch (Exception) {
                _logger.Error("Song list was returned as empty");
            }
        }

        /// <summary>
        /// Reads the channel row through DBRoutines. When no row is found, the current rule
        /// settings stay as they are.
        /// </summary>
        private void LoadSetConfiguration(Guid channelId)
        {
            channel channelconfig = DBRoutines.Select_Channel(channelId);
            if (channelconfig != null) {
                // The channel stores each list's Breakable box inverted, as the set list editor
                // saves it, so the flags are inverted once here.
                bRuleForce[0] = !channelconfig.setAttrib_1_breakable;
                bRuleForce[1] = !channelconfig.setAttrib_2_breakable;
                bRuleForce[2] = !channelconfig.setAttrib_3_breakable;
                bRuleForce[3] = !channelconfig.setAttrib_4_breakable;
                // The amounts are the consecutive limits for each set list; 0 turns a list off.
                iRuleAmount[0] = channelconfig.setAttrib_1_amount;
                iRuleAmount[1] = channelconfig.setAttrib_2_amount;
                iRuleAmount[2] = channelconfig.setAttrib_3_amount;
                iRuleAmount[3] = channelconfig.setAttrib_4_amount;

                // Assigned through the public properties, so these values go through the
                // Setup_Rules clamps at the next run.
                Rule_YesterdaySong_On = channelconfig.yesterday_song_rule_on;
                Rule_YesterdayArtist_On = channelconfig.yesterday_artist_rule_on;
                Rule_LastPlaySong_Active = channelconfig.last_play_song_rule_on;
                Rule_YesterdayArtist_Minutes = channelconfig.yesterday_artist_rule_mins;
                Rule_YesterdaySong_Minutes = channelconfig.yesterday_song_rule_mins;
                Rule_LastPlaySong_Days = channelconfig.last_play_song_rule_days;
                Rule_LastPlaySong_Minutes = channelconfig.last_play_song_rule_mins;
            }
        }       

        #endregion

        #region "IDisposable Support"

        // ReSharper disable once InconsistentNaming
        private bool disposedValue;

        /// <summary>
        /// Clears the lookup tables and _xac when disposing. disposedValue is set even when
        /// disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue) {
                if (disposing) {
                    _dictArtists.Clear();
                    _dictTitles.Clear();
                    _dictAttributes.Clear();
                    _dictXAC.Clear();

                    _xac.Clear();
                }
            }

            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
