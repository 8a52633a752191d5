/*
 * One play record: an identifier, a zone and the time it played.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class CommercialMessageHistory
    {
        public Guid Id { get; set; }
        public Guid Zone { get; set; }
        public DateTime PlayDate { get; set; }
    }
}
