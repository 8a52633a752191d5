/*
 * One candidate song deserialized from the channel song query. ScheduledDate holds its most recent
 * scheduling in the zone and keeps its default value if the song was never scheduled.
 */
using System;

namespace BackgroundMusicSystem.Scheduler.Data;

public class SongStack
{
    public Guid Id { get; set; }
    public string Artist1 { get; set; }

    public string Artist2 { get; set; }

    public string Artist3 { get; set; }

    public string Title { get; set; }

    public int Priority { get; set; }

    public int Score { get; set; }

    public DateTime ScheduledDate { get; set; }

    public SongCharacteristic[] Characteristics { get; set; }
}
