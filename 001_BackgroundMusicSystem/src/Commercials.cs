/*
 * Holds one commercial's scheduling data and works out how far it is from its next due play.
 */
using System;
namespace BackgroundMusicSystem
{
    public class Commercials
    {
        public Guid Id { get; set; }

        public TimeSpan StartTime { get; set; }
        public TimeSpan ValidTime { get; set; }

        public int PlaysPerDay { get; set; }
        public int MinimumSeperationMinutes { get; set; }
        public int MaximumPlaysTotal { get; set; }
        public DateTime LastPlayDate { get; set; }

        public int TargetMinutesBetweenPlays { get; set; }

        public int MinutesUntilNextPlay(DateTime fromDate)
        {

            // The result is the target minus the minutes elapsed, rounded to an int. For example,
            // a target of 60 with 45.4 minutes elapsed gives 15. An overdue commercial gives a
            // negative result.
            return (Convert.ToInt32(TargetMinutesBetweenPlays - (fromDate - LastPlayDate).TotalMinutes));
        }
    }
}
