/*
 * Receives rows of the artist history query through Dapper. Played is not among the selected
 * columns, so it stays false.
 */
using System;

namespace BackgroundMusicSystem.Scheduler.Data;

internal class ArtistHistoryItem
{
    public Guid Id { get; set; }
    public string Name { get; set; }

    public DateTime PlayDate { get; set; }

    public DateTime ScheduledDate { get; set; }

    public bool Played { get; set; }
}
