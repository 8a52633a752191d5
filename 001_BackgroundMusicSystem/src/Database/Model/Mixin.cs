/*
 * Plain record with public fields rather than properties: a name, a channel reference and an
 * interval.
 */
using System;


namespace BackgroundMusicSystem.Database.Model
{
    public class Mixin
    {
        public Guid  id;
        public string name;
        public Guid  fk_channel_id;
        public int   interval;
    }
}
