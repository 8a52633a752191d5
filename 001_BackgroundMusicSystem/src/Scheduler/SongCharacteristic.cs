/*
 * One characteristic of a song. ListNumber picks which of the channel's four attribute limits
 * applies.
 */
using System;

namespace BackgroundMusicSystem.Scheduler;

public class SongCharacteristic
{
    public Guid id { get; set; }

    public int ListNumber { get; set; }
    public string ListName { get; set; }

    public string Name { get; set; }
}
