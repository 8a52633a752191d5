/*
 * Pairs a Guid key with an integer count, both starting at defaults.
 */
using System;

namespace BackgroundMusicSystem.Scheduler
{
    internal class AttributeCount
    {
        public Guid Num {  get; set; }
        public int Count { get; set; }

        public AttributeCount() { }
    }
}
