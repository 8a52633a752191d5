/*
 * Defines a zone player: its zone id, an active flag, a read-only current item, and Init.
 */
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using System;
using BackgroundMusicSystem.Server.Models;

namespace BackgroundMusicSystem.Zone_Player
{
    public interface IZonePlayer
    {
        Guid ZoneId { get; set; }

        bool IsActive { get; set; }

        NowPlaying CurrentPlayingItem { get; }

        void Init();
    }
}
