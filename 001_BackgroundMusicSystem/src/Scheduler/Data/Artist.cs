/*
 * Holds an artist name with a count, a weight that defaults to 1, and a list of scheduled times.
 */
using System;
using System.Collections.Generic;

namespace BackgroundMusicSystem.Scheduler.Data;

public class Artist
{
    public string Name { get; set; }

    public int Count { get; set; }

    public float Weight { get; set; } = 1;

    public List<DateTime> ScheduleDateTimes { get; set; }
}
