/*
 * Holds one commercial message: its audio file, cue points and level, plus the date, weekday,
 * time-of-day and seasonal windows it carries.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class CommercialMessage
    {
        public Guid ID { get; set; }
        public Guid fk_message_categories_id { get; set; }

        public string Title { get; set; }
        public string AudioFilename { get; set; }
        public double CueMarkerStart { get; set; }
        public double CueMarkerMix { get; set; }
        public double LevelReference { get; set; }
        /// <summary>
        /// Nullable, so a message may have no commencement or expiry date.
        /// </summary>
        public DateTime? commenceDate { get; set; }
        public DateTime? expireDate { get; set; }

        // days allowed
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }

        // time of day //
        public int todStart { get; set; }
        public int todEnd { get; set; }

        //Seasonal Dates
        public int seasonalDateStart { get; set; }
        public int seasonalDateEnd { get; set; }
    }
}
