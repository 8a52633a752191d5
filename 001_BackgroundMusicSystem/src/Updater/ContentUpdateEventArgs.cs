/*
 * Event data that carries the name of a changed file, given to the constructor.
 */
using System;

namespace BackgroundMusicSystem.Updater
{
    public class ContentUpdateEventArgs : EventArgs
    {
        // file changed
        public string Filename { get; set; }

        public ContentUpdateEventArgs(string filename)
        {
            Filename = filename;
        }
    }
}
