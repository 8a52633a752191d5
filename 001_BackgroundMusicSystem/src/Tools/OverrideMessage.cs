/*
 * Carries a request to start or end playback of a channel on a list of zones, stamped with a date
 * and the sending computer.
 */
using System;
using System.Collections.Generic;

namespace BackgroundMusicSystem.Tools
{
    public class OverrideMessage
    {
        public DateTime MessageDate { get; set; }
        public string OriginComputer { get; set; }
        public enum OverideAction
        {
            StartPlayback,
            EndPlayback,
        }
        public OverideAction Action { get; set; }
        public Guid channelId { get; set; }
        public List<Guid> ZonesToPlay { get; set; }
    }
}
