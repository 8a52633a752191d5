/*
 * A plain record of a play date tied to a zone by id and name.
 */
using System;

namespace BackgroundMusicSystem.Scheduler.Data;

public class GenericHistory
{
    public Guid Id { get; set; }

    public Guid ZoneId { get; set; }

    public string ZoneName { get; set; }

    public DateTime PlayDate { get; set; }
}
