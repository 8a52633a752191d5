/*
 * Describes an event set for a time of day in a zone, with message, category, fade, padding,
 * weekday and immediate settings.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class ExactTimedEvent
    {
        public Guid   id                { get; set; }
        public string name              { get; set; }

        public Guid   fk_zone_id        { get; set; }
        public Guid   fk_message_id     { get; set; }
        public Guid   fk_message_category { get; set; }

        private string _event_time;
        private double _eventTimeSeconds;

        public string event_time
        {
            get
            {
                return _event_time;
            }
            set
            {
                _event_time = value;
                // Only a string that parses updates the cached seconds, e.g. "08:30:00" gives
                // 30600. An unparseable or null value changes event_time but keeps the previous
                // seconds.
                if (TimeSpan.TryParse(value, out TimeSpan timestamp))
                {
                    _eventTimeSeconds = timestamp.TotalSeconds;
                }
            }
        }
        /// <summary>
        /// Read-only. Its value is 0 until event_time has been parsed successfully.
        /// </summary>
        public double event_time_seconds
        {
            get
            {
                return _eventTimeSeconds;
            }
        }


        public double background_fade_dB   { get; set; }
        public double pad_message_seconds  { get; set; }
        public int    day_of_week          { get; set; }
        public bool   immediate            { get; set; }
    }
}
