/*
 * A named wheel whose Id is nullable; the constructor that takes only a name leaves Id null.
 */
using System;
namespace BackgroundMusicSystem.Database.Model
{
    class Wheel
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }

        public Wheel(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Wheel(string name)
        {
            Id = null;
            Name = name;
        }
    }
}
