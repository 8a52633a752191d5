/*
 * Describes a category entry by number, Guid and name, either given directly or copied from a
 * SongAttribute.
 */
using System;

namespace BackgroundMusicSystem.Scheduler
{
    public class Characteristic
    {
        public int Cat { get; set; }
        public System.Guid Num { get; set; }
        public string Name { get; set; }
        public Characteristic() { }

        public Characteristic(int cat, Guid num, string name)
        {
            this.Cat = cat;
            this.Num = num;
            this.Name = name;
        }

        /// <summary>
        /// Maps AttributeList to Cat, CategoryID to Num and CategoryName to Name; passing null
        /// throws NullReferenceException.
        /// </summary>
        public Characteristic(SongAttribute attribute)
        {
            this.Cat = attribute.AttributeList;
            this.Num = attribute.CategoryID;
            this.Name = attribute.CategoryName;
        }
    }
}
