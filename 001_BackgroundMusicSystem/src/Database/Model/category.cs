/*
 * Category record with an Id, a list number and a name.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class category
    {
        public Guid Id { get; set; }

        public int ListNumber { get; set; }
        public string Name { get; set; }
    }
}
