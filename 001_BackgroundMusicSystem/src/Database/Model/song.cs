/*
 * Data model for one song: title and up to three artists, the audio file with cue markers and a
 * level reference, scheduling limits by date range, weekday, time and season, ten user-defined
 * text fields and an active flag. It also carries characteristic, channel and history arrays,
 * which its own comments say the Scheduler assembly still reads.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    [CLSCompliant(true)]
 
    public class song
    {
        public Guid Id { get; set; }
        public String Title { get; set; }
        public String Artist1 { get; set; }
        public String Artist2 { get; set; }
        public String Artist3 { get; set; }
        public String AudioFilename { get; set; }
        /// <summary>
        /// Both cue markers are doubles and are 0 until set.
        /// </summary>
        public Double CueMarkerStart { get; set; }
        public Double CueMarkerMix { get; set; }
        public Double LevelReference { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Both dates are nullable, so either limit can be absent on a song.
        /// </summary>
        public DateTime? commenceDate { get; set; }
        public DateTime? expireDate { get; set; }
        /// <summary>
        /// One flag per weekday; as bool properties they all start false, so a new instance is
        /// scheduled on no day until they are set.
        /// </summary>
        public Boolean Monday { get; set; }
        public Boolean Tuesday { get; set; }
        public Boolean Wednesday { get; set; }
        public Boolean Thursday { get; set; }
        public Boolean Friday { get; set; }
        public Boolean Saturday { get; set; }
        public Boolean Sunday { get; set; }
        /// <summary>
        /// These four limits are plain integers; their units and encoding are not defined in this
        /// class.
        /// </summary>
        public int todStart { get; set; }
        public int todEnd { get; set; }
        public int seasonalDateStart { get; set; }
        public int seasonalDateEnd { get; set; }
        public DateTime CreationDate { get; set; }
        public String UserDef1 { get; set; }
        public String UserDef2 { get; set; }
        public String UserDef3 { get; set; }
        public String UserDef4 { get; set; }
        public String UserDef5 { get; set; }
        public String UserDef6 { get; set; }
        public String UserDef7 { get; set; }
        public String UserDef8 { get; set; }
        public String UserDef9 { get; set; }
        public String UserDef10 { get; set; }
        /// <summary>
        /// Active also starts false, so a newly created song is inactive until it is set.
        /// </summary>
        public Boolean Active { get; set; }

        #region Backwards Compatability

        //  These properties are still used in the Scheduler assembly
        public Scheduler.SongCharacteristic[] Characteristics { get; set; }

        //  These properties are still used in the Scheduler assembly
        public Scheduler.Data.SongChannel[] Channels { get; set; }

        //  These properties are still used in the Scheduler assembly
        public Scheduler.Data.GenericHistory[] History { get; set; }

        #endregion Backwards Compatability

    }
}
