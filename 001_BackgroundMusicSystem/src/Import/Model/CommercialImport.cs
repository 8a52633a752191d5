using System;

namespace BackgroundMusicSystem.Import.Model
{
    /// <summary>
    /// One import file (JSON) dropped into a monitored import folder: the announcement's audio
    /// file, next to it in the folder, and its scheduling limits. Enabled false removes the
    /// announcement again.
    /// </summary>
    public class CommercialImport
    {
        public bool Enabled { get; set; } = true;
        public string Title { get; set; }
        public string AudioFilename { get; set; }

        public double CueMarkerStart { get; set; }
        public double CueMarkerMix { get; set; }
        public double LevelReference { get; set; }

        public DateTime? commenceDate { get; set; }
        public DateTime? expireDate { get; set; }

        // days allowed
        public bool Monday { get; set; } = true;
        public bool Tuesday { get; set; } = true;
        public bool Wednesday { get; set; } = true;
        public bool Thursday { get; set; } = true;
        public bool Friday { get; set; } = true;
        public bool Saturday { get; set; } = true;
        public bool Sunday { get; set; } = true;

        // time of day (HHMM)
        public int todStart { get; set; } = 0;
        public int todEnd { get; set; } = 2359;

        // seasonal dates (MMDD)
        public int seasonalDateStart { get; set; } = 101;
        public int seasonalDateEnd { get; set; } = 1231;
    }
}
