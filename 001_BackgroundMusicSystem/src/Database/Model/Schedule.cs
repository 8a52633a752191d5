/*
 * One schedule slot for a zone, set by day of week and start minute, with optional channel and
 * wheel references.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class Schedule
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ChannelName { get; set; }
        public Guid fk_zone_Id { get; set; }
        public Guid? fk_channel_Id { get; set; }
        public Guid? fk_wheel_Id { get; set; }
        public int dow { get; set; }
        public int startminute { get; set; }
    }
}
