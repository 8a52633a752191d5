/*
 * Describes the item now playing: its type, title, artist and remaining duration.
 */
namespace BackgroundMusicSystem.Server.Models;

using System;

    [CLSCompliant(true)]
    public class NowPlaying
    {
		public string Type { get; set; }
		public string Title { get; set; }
		public string Artist { get; set; }
		public double RemainingDuration { get; set; }
    }
