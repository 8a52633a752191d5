/*
 * A plain pair of a channel id and a name.
 */
using System;

namespace BackgroundMusicSystem.Scheduler.Data;

public class SongChannel
{
    public Guid id { get; set; }

    public string Name { get; set; }
}
