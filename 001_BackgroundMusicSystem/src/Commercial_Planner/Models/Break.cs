/*
 * Data model for one commercial break: its date, hour, number within that hour, a name, and a list
 * of item Guids.
 */
namespace BackgroundMusicSystem.Commercial_Planner.Models
{
    using System;
    using System.Collections.Generic;

    public class Break
    {
        public DateTime BreakDate { get; set; }

        public int Hour { get; set; }

        public int Number { get; set; }

        public String Name { get; set; }

        public List<Guid> Contents { get; set; }
    }
}
