/*
 * Message category with a name and a volume offset.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class message_category
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public double VolumeOffset { get; set; }
    }
}
