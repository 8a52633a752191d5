/*
 * A named processing preset, identified by a Guid.
 */
using System;

namespace BackgroundMusicSystem.Database.Model.Database.Model
{
    [CLSCompliant(true)]

    public class ProcessingPreset
    {
        public Guid Id { get; set; }
        public String Name { get; set; }
    }
}
