/*
 * The shape of each element of the song history JSON. The elements arrive newest first and carry
 * their nested characteristics.
 */
using System;

namespace BackgroundMusicSystem.Scheduler.Data;

internal class SongHistoryItem
{
    public Guid fk_song_id { get; set; }

    public DateTime PlayDate { get; set; }

    public DateTime ScheduledDate { get; set; }

    public bool Played { get; set; }

    public SongCharacteristic[] Characteristics { get; set; }
}
